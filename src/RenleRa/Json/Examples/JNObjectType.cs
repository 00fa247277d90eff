namespace RenleRa.Json.Examples
{
		//kind of object a sample model stands for
		public enum JNObjectType
		{
				BaseClass
		}
}
