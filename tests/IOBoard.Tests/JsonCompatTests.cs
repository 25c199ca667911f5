using System;
using System.IO;
using Newtonsoft.Json;
using Xunit;

namespace IOBoard.Tests
{
	public class JsonCompatTests
	{
		[Fact]
		public void NestedObjectReadsBackAsJavaScriptTreeAndWritesSameText()
		{
			string text = string.Join(Environment.NewLine, new[] {
				"{",
				"  \"HardwareCount\": 1,",
				"  \"Hardware\": [",
				"    {",
				"      \"Name\": \"Hardware 1\",",
				"      \"OpenFeatures\": {",
				"        \"AnalogIO\": {",
				"          \"DAC\": [",
				"            \"1.5\",",
				"            \"-2\"",
				"          ],",
				"          \"Gain\": 2.5,",
				"          \"Input.Enabled\": true,",
				"          \"Note\": null",
				"        }",
				"      }",
				"    }",
				"  ]",
				"}" });

			JavaScriptObject root;
			using (JsonReader reader = new JsonReader(new StringReader(text)))
			{
				root = (JavaScriptObject)new JsonSerializer().Deserialize(reader);
			}
			JavaScriptArray hardware = (JavaScriptArray)root["Hardware"];
			JavaScriptObject features = (JavaScriptObject)((JavaScriptObject)hardware[0])["OpenFeatures"];
			JavaScriptObject analog = (JavaScriptObject)features["AnalogIO"];
			Assert.Equal(1, Convert.ToInt32(root["HardwareCount"]));
			Assert.Equal("-2", ((JavaScriptArray)analog["DAC"])[1]);
			Assert.Equal(2.5, Convert.ToDouble(analog["Gain"]));
			Assert.Equal(true, analog["Input.Enabled"]);
			Assert.Null(analog["Note"]);
			Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => root["Missing"]);

			StringWriter sw = new StringWriter();
			JsonWriter writer = new JsonWriter(sw);
			writer.Formatting = Formatting.Indented;
			new JsonSerializer().Serialize(writer, root);
			writer.Close();
			Assert.Equal(text, sw.ToString());
		}
	}
}
