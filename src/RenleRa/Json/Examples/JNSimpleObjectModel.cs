/*
 * Plain data class used by the JSON and BSON samples. Its public parameterless constructor and
 * public setters let Json.NET create and fill it.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RenleRa.Json.Examples
{
		//base class referenced by others
		public class JNSimpleObjectModel
		{
				public JNSimpleObjectModel ()
				{
						
				}

				public int IntValue { get;set; }

				public float FloatValue { get;set; }

				public string StringValue { get;set; }

				public List<int> IntList { get;set; }

				public JNObjectType ObjectType { get;set; }
		}
}
