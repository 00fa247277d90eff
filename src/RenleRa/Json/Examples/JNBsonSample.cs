/*
 * Round-trips a sample JNSimpleObjectModel through BSON with Json.NET. It serializes into a memory
 * stream and logs the bytes as Base64. It then reads them back into a new object and logs its
 * string value.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System.IO;
using System;

namespace RenleRa.Json.Examples
{
		public class JNBsonSample
		{
				// Write sample

				public void Sample ()
				{
						var simpleObject = new JNSimpleObjectModel
						{
								IntValue = 5,
								FloatValue = 4.98f,
								StringValue = "Simple Object",
								IntList = new List<int> { 4, 7, 25, 34 },
								ObjectType = JNObjectType.BaseClass
						};
	
						var byteArray = new byte[]{};
						using (MemoryStream ms = new MemoryStream())
						{
								using (BsonWriter writer = new BsonWriter(ms))
								{
										JsonSerializer serializer = new JsonSerializer();
										serializer.Serialize(writer, simpleObject);				
								}

								// Taken after the writer's using block, so the writer has flushed.
								// MemoryStream.ToArray still works once the stream is closed.
								byteArray = ms.ToArray();

								var b64 = System.Convert.ToBase64String(byteArray);
				Debug.Log(b64);
						}
	
						//Read Sample

						JNSimpleObjectModel deserializedObject;
		
						// Reads from the copied array, not from the first stream.
						using (MemoryStream ms = new MemoryStream(byteArray))
						{
								using (BsonReader reader = new BsonReader(ms))
								{
									JsonSerializer serializer = new JsonSerializer();
									deserializedObject = serializer.Deserialize<JNSimpleObjectModel>(reader);
								}
						}
		
						if (deserializedObject != null)
								Debug.Log (deserializedObject.StringValue);
				}
		}
}
