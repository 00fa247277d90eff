/*
 * Stores a GUID as a 16-byte array that Unity can serialize. Equality and hashing work over those
 * bytes, so instances can serve as list entries or dictionary keys.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SerializableGuid
{
		public SerializableGuid ()
		{
				m_GuidBytes = new byte[16];
		}

		public SerializableGuid (System.Guid guid)
		{
				m_GuidBytes = guid.ToByteArray ();
		}

		/// <summary>
		/// Throws if System.Guid does not accept the string as a GUID format.
		/// </summary>
		public SerializableGuid (string guid) : this(new System.Guid (guid))
		{
		}

		public static SerializableGuid NewGuid ()
		{
				return new SerializableGuid (System.Guid.NewGuid ());
		}

		public string GetString ()
		{
				// Guid.ToByteArray keeps the first three groups in little-endian order. Those
				// bytes are printed reversed to give the standard lowercase hyphenated form.
				return string.Format ("{3}{2}{1}{0}-{5}{4}-{7}{6}-{8}{9}-{10}{11}{12}{13}{14}{15}", m_GuidBytes [0].ToString ("x2"), m_GuidBytes [1].ToString ("x2"), m_GuidBytes [2].ToString ("x2"), m_GuidBytes [3].ToString ("x2"), m_GuidBytes [4].ToString ("x2"), m_GuidBytes [5].ToString ("x2"), m_GuidBytes [6].ToString ("x2"), m_GuidBytes [7].ToString ("x2"), m_GuidBytes [8].ToString ("x2"), m_GuidBytes [9].ToString ("x2"), m_GuidBytes [10].ToString ("x2"), m_GuidBytes [11].ToString ("x2"), m_GuidBytes [12].ToString ("x2"), m_GuidBytes [13].ToString ("x2"), m_GuidBytes [14].ToString ("x2"), m_GuidBytes [15].ToString ("x2"));
		}

		public override int GetHashCode ()
		{
				int hash = 0;
				foreach (byte b in this.m_GuidBytes) {
						// Evaluated as (hash * 31) ^ b. Overflow wraps, because the code is unchecked
						// by default.
						hash = hash * 31 ^ b;
				}
				// Example: bytes 1 then 2 give 1, then 31 ^ 2 = 29.
				return hash;
		}

		public override bool Equals (object obj)
		{//这里就是对EqualityComparer的实现，因为在List<SerializableGuid> 包含时需要调用已经有的Equals方法
				if (!(obj is SerializableGuid)) {
						return false;
				}
				SerializableGuid other = obj as SerializableGuid;
				for (int i = 0; i < this.m_GuidBytes.Length; i++) {
						if (this.m_GuidBytes [i] != other.m_GuidBytes [i]) {
								return false;
						}
				}
				return true;
		}

		public override string ToString ()
		{
				return GetString ();
		}

		/// <summary>
		/// Public and marked SerializeField so Unity stores the bytes; Unity does not serialize
		/// System.Guid itself.
		/// </summary>
		[SerializeField]
		public byte[] m_GuidBytes;
}
