using UnityEngine;

namespace RenleRa.Json.Examples
{
		//subclass to the base class showing deserialization
		public class JNSubClassModel : JNSimpleObjectModel
		{
				public JNSubClassModel ()
				{
						
				}

				/// <summary>
				/// Extra field used to show how a subclass deserializes.
				/// </summary>
				public string SubClassStringValue {
						get;
						set;
				}
		}
}
