// The conversions chained as the lab gateway chains them, on the messages and schemes in data/.
using System.Globalization;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions;
using BOXRemodeler.Conversions.HL7ToJSON;
using BOXRemodeler.Conversions.JSONToHL7;
using BOXRemodeler.Conversions.JsonToLdt;
using Newtonsoft.Json;

#pragma warning disable CS0618 // the gateway still calls the obsolete import entry points

// German lab software: German dates and numbers; the messages name code pages
CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
// Registers the code-pages provider so that legacy code pages become available to Encoding on
// .NET; without it, messages naming such a page could not be decoded or encoded.
Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

var data = Path.Combine(AppContext.BaseDirectory, "data");
// Reads a file under data/ and deserializes it into T, so each scheme and rule file must match its
// class.
T Load<T>(string file) => JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(data, file)))!;
// Prints a report's full data indented and leaves out null-valued properties, so unset optional
// fields do not appear.
string Show(JSONContent report) => JsonConvert.SerializeObject(report.getFullData(), Formatting.Indented,
    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

// 1. LDT message -> report JSON
var ldtMessage = File.ReadAllText(Path.Combine(data, "report.ldt"), Encoding.Latin1);
// The importer gets "LAB1", the LDT import rules and the number 30; its report feeds both exports
// below.
var report = new LDTToJSON_main("LAB1", Load<List<GWClient_LDTLinkScheme>>("ldt-import-rules.json"), 30)
    .getJSONContent("", ldtMessage, null, true, false);
Console.WriteLine("== LDT -> JSON");
Console.WriteLine(Show(report));

// 2. that report -> HL7 and -> LDT
var subLabs = Load<List<SubLabClass>>("sublabs.json");
// Its out value is discarded, unlike the LDT export's.
var hl7 = new JSONToHL7_main().getHL7FromJSON(report.getFullData(), Conversion_enums.conversionType.HL7,
    Load<ConversionHL7_fulldata>("hl7-export-scheme.json"), subLabs, out _);
Console.WriteLine("== JSON -> HL7");
// HL7 separates segments with carriage returns, so replacing them prints one segment per line.
Console.WriteLine(hl7.Replace("\r", Environment.NewLine));

// Reuses the same report and sub-lab list; the out parameter returns the code page shown in the
// heading.
var ldt = new JsonToLdtConverter("Example").GetLdtFromJson(report.getFullData(), Conversion_enums.conversionType.LDT,
    Load<ConversionLDT_fulldata>("ldt-export-scheme.json"), subLabs, out var codePage);
Console.WriteLine($"== JSON -> LDT (code page {codePage})");
Console.Write(ldt);

// 3. HL7 message -> report JSON
var fromHl7 = new HL7TOJSON_main("LAB1", Load<List<GWClient_HL7LinkScheme>>("hl7-import-rules.json"))
    .getJSONContent(null, File.ReadAllText(Path.Combine(data, "report.hl7")), null, 30);
// report.hl7 was read with File.ReadAllText's default UTF-8 handling, not as Latin-1 like the LDT
// message.
Console.WriteLine("== HL7 -> JSON");
Console.WriteLine(Show(fromHl7));
