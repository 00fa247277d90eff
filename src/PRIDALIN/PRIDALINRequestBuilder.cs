using UnityEngine;
using System.Text;

namespace PRIDALIN {
	public class PRIDALINRequestBuilder {
		
		string theRequestString;
		Format currentFormat;
		string theMethodName;
		
		public enum Format {
			XML,
		};

		public PRIDALINRequestBuilder(Format format, string methodName) {
			this.currentFormat = format;
			this.theMethodName = methodName;
			
			//If this is a XML Format, build the starter
			if (this.currentFormat == Format.XML) {
				this.theRequestString = string.Empty;
				this.theRequestString = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
				this.theRequestString += "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n";
				this.theRequestString += "<soap:Body>\n";
				this.theRequestString += "<" + this.theMethodName + " xmlns=\"http://tempuri.org/\">\n";	
				
			}
		}
		
		static string Between(string src, string findfrom, string findto) {
			int start = src.IndexOf(findfrom);
			int end = start < 0 ? -1 : src.IndexOf(findto, start + findfrom.Length);
			
			if (start < 0 || end < 0) return string.Empty;
			return src.Substring(start + findfrom.Length, end - start - findfrom.Length);
		}

		public static string GetXMLResult(string data, string resultTag) {
			return Between(data, "<" + resultTag + ">" , "</" + resultTag + ">");
		}
		
		/* AddData function
		 * adds data into the builder based on the type.
		 */
		public void AddData(string key, string value) {
			if (this.currentFormat == Format.XML) {
				this.theRequestString += "<" + key + ">" + System.Security.SecurityElement.Escape(value) + "</" + key + ">\n";
			}
		}
		
		/* End and Encode
		 * computes the builder and sets it in its proper format.
		 * computes the builder based on the type of request
		 */
		public byte[] EncodeToBytes() {
			if (this.currentFormat == Format.XML) {

				string closingTags = string.Empty;
				closingTags += "</" + this.theMethodName + ">\n";
				closingTags += "</soap:Body>\n";
				closingTags += "</soap:Envelope>";
				string theFinalString = this.theRequestString + closingTags;

				return System.Text.Encoding.UTF8.GetBytes(theFinalString);
			}
			return null;
		}
		
	}
	
}
