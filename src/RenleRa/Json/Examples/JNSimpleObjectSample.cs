/*
 * Serializes a sample JNSimpleObjectModel to a JSON string with JsonConvert, parses it back and
 * logs the size of its list.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System;

namespace RenleRa.Json.Examples
{
		public class JNSimpleObjectSample
		{
	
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
			
						//simple example, fully serializing and deserializing an object using json.net
						var serializedString = JsonConvert.SerializeObject(simpleObject);			
						var deserializedObject = JsonConvert.DeserializeObject<JNSimpleObjectModel>(serializedString);
		
						// IntList survives the round trip, so this logs 4 for the four values set
						// above.
						Debug.Log(deserializedObject.IntList.Count);
				}
		}
}
