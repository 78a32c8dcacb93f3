/*
 * Turns a job's JSON data into LDT text by following a conversion scheme made of record groups,
 * each a list of field definitions. ConvertToLDT stores per-call settings in instance fields and
 * then passes each record group to ConvertSnglContent. That method expands a group per sample, per
 * parameter, per accounting entry or per pathogen and antibiotic, and calls getLDTRowFromContent
 * for each field definition. getLDTRowFromContent resolves 'Prefix.Property' references through
 * GetContent, applies the definition's conversion type, conditions and padding, and splits the
 * value into LDTRow lines. Once the text is assembled, length placeholders are filled from byte
 * counts and line-length prefixes, and for LDT3 the hash placeholder is replaced by a SHA-1 of
 * everything before it.
 */
#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Newtonsoft.Json.Linq;
using GraphQL;
using Jint;
using Jint.Native;
using Jint.Runtime;

using TimeZoneConverter;
using BOXBasics.JSONDefinition;
using BOXBasics.ConversionDefinition;
using BOXRemodeler.Conversions.SharedFunctions.LDTShared.LDTRows;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;

using BOXRemodeler.Conversions.SharedFunctions;

namespace BOXRemodeler.Conversions
{
	namespace JSONToConversion.LDTConversion
	{
		/// <summary>
		/// ConvertToLDT sets the per-conversion settings in instance fields and the helpers read
		/// them, so conversions run on one instance share that state.
		/// </summary>
		public class JSONToLDT_convert
		{
			/// <summary>
			/// Copied from the scheme's LDTPrevHeaderCheck in ConvertToLDT, and only when the
			/// scheme supplies a non-null value, so a later call without one keeps the earlier
			/// value.
			/// </summary>
			string ldtPrevHeaderCheck;

			/// <summary>
			/// Set from the scheme's LDTRowHeaderSatz under the same keep-when-null rule as
			/// ldtPrevHeaderCheck.
			/// </summary>
			List<ConversionLDT_snglData> ldtRowHeaderSatz;
			/// <summary>
			/// Field-number maps from the scheme's MIBIFieldReplace. For a MIBI job,
			/// getLDTRowFromContent runs each field number through every map that contains it, in
			/// list order, so maps can chain.
			/// </summary>
			List<Dictionary<string, string>> _mibiFieldReplace;
			/// <summary>
			/// Set on every ConvertToLDT call. When no built-in key matches, getStandard reads the
			/// property named by the key from this object, and it returns an empty string while
			/// this is null.
			/// </summary>
			private SubLabClass _intSubClass;

			/// <summary>
			/// Returned by getStandard for the MODULE and MODULEVERSION keys.
			/// </summary>
			private readonly string _exportingModule = "";
			private readonly string _exportingModuleVersion = "";

			/// <summary>
			/// True when the job's lab type is efaReis. It is passed as isMIBI to
			/// getLDTRowFromContent, which then remaps field numbers.
			/// </summary>
			bool _isMibiJob = false;
			/// <summary>
			/// Code page reported through ConvertToLDT's fileEncrypt. It starts at the default
			/// encoding's code page and changes only when a 9106 field resolves to one of the known
			/// values, so it carries over between conversions on the same instance.
			/// </summary>
			int _intFileEncrypt = Encoding.Default.CodePage;
			/// <summary>
			/// PDF bytes handed to ConvertToLDT; the PDF_Blob conversion type base64-encodes them
			/// into the field.
			/// </summary>
			byte[] _pdfFileData = null;
			/// <summary>
			/// Set from the conversion type in ConvertToLDT. Field conversion reads it to pick LDT3
			/// codes, to add 8420 to the wrapped fields and to blank the ignore marker.
			/// </summary>
			private bool _isLdt3Export = false;

			/// <summary>
			/// The defaults feed the MODULE and MODULEVERSION standard fields.
			/// </summary>
			public JSONToLDT_convert(string exportingModule = "VAULT BOX", string exportingModuleVersion = "1.0.0.0")
			{
				_exportingModule = exportingModule;
				_exportingModuleVersion = exportingModuleVersion;
			}

			#region sharedContentFunctions
			object? GetContent(JSON_datadetail.JSON_fulldata jCont, JSON_datadetail.JSON_snglcontent? jSngl, JSON_datadetail.JSON_samples? jSample, string? jField, JSON_datadetail.JSON_pathogens? jPathogen, JSON_datadetail.JSON_antibiotics? jAntibiotic)
			{
				// capitalization must exactly match
				// split Index

				string[] xSplit = jField?.Split(".");

				// A null jField also ends here and returns null.
				if (xSplit == null || xSplit.Length != 2)
				{
					return jField;
				}

				// Built per call so that the sample, single content, pathogen and antibiotic of
				// the current iteration are used. scont_accounting exposes only the first
				// accounting entry, and ConvertSnglContent relies on this when it consumes the
				// list entry by entry.
				Dictionary<string, object?> xObj = new Dictionary<string, object?>
				{
					{ "JSON_maindetail", jCont.full_maindetail },
					{ "JSON_customer", jCont.full_maindetail?.main_customer },
					{ "JSON_patient", jCont.full_maindetail?.main_patient },
					{ "JSON_samples", jSample },
					{ "JSON_snglcontent", jSngl },
					{ "JSON_SpecialField", jCont.full_specialField },
					{ "JSON_pathogens", jPathogen },
					{ "JSON_antibiotics", jAntibiotic },
					// ---
					{ "full_maindetail", jCont.full_maindetail },
					{ "main_customer", jCont.full_maindetail?.main_customer },
					{ "main_patient", jCont.full_maindetail?.main_patient },
					{ "full_samples", jSample },
					{ "full_singlecont", jSngl },
					{ "scont_accounting", jSngl?.scont_accounting?.FirstOrDefault() },
					{ "full_specialField", jCont.full_specialField },
					{ "full_pathogens", jPathogen },
					{ "patho_antibiotics", jAntibiotic },
				};

				if (!xObj.TryGetValue(xSplit[0], out var xKeyValue))
				{
					return jField;
				}
				else
				{
					// A null target object, such as the sample outside the material and parameter
					// loops, yields null here, and AdaptValue keeps it null.
					var retCont = xKeyValue?.GetPropertyValue(xSplit[1]);

					// ERSATZWERTE
					retCont = AdaptValue(retCont, jCont);

					return retCont;
				}

			}

			/// <summary>
			/// Writes a value into a property of the job data addressed by a 'Prefix.Property'
			/// target and returns whether the write happened. newContent may carry '|#|' at its
			/// start or end to keep the old value in front of or behind the new one, may itself be
			/// a reference to read from, and with a factor is replaced by the old numeric value
			/// times that factor. newContent is passed by ref and is already edited when the write
			/// is attempted, so the caller sees the edits.
			/// </summary>
			bool SetContent(JSON_datadetail.JSON_fulldata jCont, JSON_datadetail.JSON_snglcontent? jSngl, JSON_datadetail.JSON_samples? jSample, JSON_datadetail.JSON_accounting? jAcc, string? jField, ref string? newContent, out string oldContent, float? factor, JSON_datadetail.JSON_pathogens? jPathogen, JSON_datadetail.JSON_antibiotics? jAntibiotic)
			{
				// capitalization must exactly match

				// split Index
				string[] xSplit = jField?.Split(".");

				if (xSplit == null)
				{
					oldContent = "";
					return false;
				}

				if (xSplit.Length != 2)
				{
					oldContent = "";
					return false;
				}

				// The markers are detected before they are removed. With old value 'A', '|#|X'
				// becomes 'AX' and 'X|#|' becomes 'XA'.
				bool retPrefix = newContent.StartsWith("|#|");
				bool retPostfix = newContent.EndsWith("|#|");
				newContent = newContent.Replace("|#|", "");

				// Reads the target's current value before any write. ToString throws when
				// GetContent returns null.
				oldContent = GetContent(jCont, jSngl, jSample, jField, jPathogen, jAntibiotic).ToString();

				// factor <- old value
				if (factor != null)
				{
					// The old value is parsed with the current culture, and newContent then gives
					// the number of decimals. Old '2.5', factor 2 and newContent '1' give 5
					// formatted with 'N1'. A zero or unparsable old value leaves newContent as it
					// is.
					float.TryParse(oldContent, out var decResult);

					if (decResult != 0)
					{
						newContent = (decResult * (float)factor).ToString("N" + (newContent == "" ? "0" : newContent));
					}

				}

				// check if newContent is a string in 'REF.FIELD' format
				var newEditedSplit = newContent?.Split(".");


				object? retSetVal = null;

				// if content is not a hardcoded string, get content
				if (newEditedSplit.Length == 2)
				{
					// Exactly one dot makes newContent a reference. GetContent still returns
					// unknown-prefix text unchanged, so a literal such as '3.5' survives.
					retSetVal = GetContent(jCont, jSngl, jSample, newContent, jPathogen, jAntibiotic).ToString();
				}

				// if content is still null, set content to given string
				if (retSetVal == null) retSetVal = newContent;
				
				// Add <OLD> VALUE if "|#|" is at the start or at the end of the string
				if (retPrefix) retSetVal = oldContent + (retSetVal != null ? retSetVal.ToString() : "");
				else if (retPostfix) retSetVal = (retSetVal != null ? retSetVal.ToString() : "") + oldContent;

				switch (xSplit[0])
				{
					case "full_maindetail":
						xSplit[0] = "JSON_maindetail";
						break;
					case "main_customer":
						xSplit[0] = "JSON_customer";
						break;

					case "main_patient":
						xSplit[0] = "JSON_patient";
						break;

					case "full_samples":
						xSplit[0] = "JSON_samples";
						break;

					case "full_singlecont":
						xSplit[0] = "JSON_snglcontent";
						break;

					case "full_accounting":
						xSplit[0] = "JSON_accounting";
						break;
				}

				bool successCheck = false;

				switch (xSplit[0])
				{
					case "JSON_maindetail":
						try
						{
							// Nullable.GetUnderlyingType returns null for non-nullable property
							// types, which makes ChangeType throw. Those properties are therefore
							// set through the fallbacks below: string, then Int32.Parse, then
							// bool.Parse. Every failure is swallowed and the method returns false.
							retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_maindetail.GetType().GetProperty(xSplit[1])?.PropertyType));
							jCont.full_maindetail.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail, retSetVal);
							successCheck = true;
						}
						catch
						{
							try
							{
								retSetVal = (string)retSetVal;
								jCont.full_maindetail.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail, retSetVal);
								successCheck = true;
							}
							catch
							{
								try
								{
									retSetVal = System.Int32.Parse((string)retSetVal);
									jCont.full_maindetail.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail, retSetVal);
									successCheck = true;

								}
								catch
								{
									try
									{
										retSetVal = bool.Parse((string)retSetVal);
										jCont.full_maindetail.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail, retSetVal);
										successCheck = true;

									}
									catch
									{

									}
								}
							}
						}



						return successCheck;

					case "JSON_customer":
						try
						{
							// This branch has one string fallback and no outer catch, so an
							// exception from SetValue on the customer reaches the caller.
							retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_maindetail.main_customer.GetType().GetProperty(xSplit[1]).PropertyType));
						}
						catch
						{
							retSetVal = (string)retSetVal;
						}
						jCont.full_maindetail.main_customer.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail.main_customer, retSetVal);
						successCheck = true;

						return successCheck;

					case "JSON_patient":
						try
						{
							// Same single string fallback as the customer branch; exceptions from
							// SetValue reach the caller.
							retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_maindetail.main_patient.GetType().GetProperty(xSplit[1]).PropertyType));
							
						}
						catch
						{
							retSetVal = (string)retSetVal;
						}
						jCont.full_maindetail.main_patient.GetType().GetProperty(xSplit[1]).SetValue(jCont.full_maindetail.main_patient, retSetVal);
						successCheck = true;

						return successCheck;

					case "JSON_samples":

						// Only the first matching sample is written. A stored sample with a
						// sample_ID is matched on that ID; one without is matched on sample_Index.
						if (jSample is not null)
						{
							// set new sample content
							for (int i = 0; i < jCont.full_samples.Count; i++)
							{
								// set sample content
								if ((jCont.full_samples[i].sample_ID != null && jCont.full_samples[i].sample_ID == jSample.sample_ID) ||
									 (jCont.full_samples[i].sample_ID == null && (jCont.full_samples[i].sample_Index == jSample.sample_Index)))
								{
									try
									{
										retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_samples[i].GetType().GetProperty(xSplit[1]).PropertyType));

									}
									catch
									{
										retSetVal = (string)retSetVal;
									}
									
									jCont.full_samples[i].GetType().GetProperty(xSplit[1]).SetValue(jCont.full_samples[i], retSetVal);
									successCheck = true;
									break;
								}
							}
						}

						return successCheck;

					case "JSON_snglcontent":

						if (jSngl is not null)
						{
							// The stored entry is found by == against jSngl and written with the
							// same fallback chain as the main detail branch.
							for (int i = 0; i < jCont.full_singlecont.Count; i++)
							{
								// set new sample content
								if (jCont.full_singlecont[i] == jSngl)
								{
									try
									{
										try
										{
											retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_singlecont[i].GetType().GetProperty(xSplit[1]).PropertyType));

										}
										catch
										{
											retSetVal = (string)retSetVal;
										}
										
										jCont.full_singlecont[i].GetType().GetProperty(xSplit[1]).SetValue(jCont.full_singlecont[i], retSetVal);
										successCheck = true;
									}
									catch
									{
										try
										{
											retSetVal = System.Int32.Parse((string)retSetVal);
											jCont.full_singlecont[i].GetType().GetProperty(xSplit[1]).SetValue(jCont.full_singlecont[i], retSetVal);
											successCheck = true;

										}
										catch
										{
											try
											{
												retSetVal = bool.Parse((string)retSetVal);
												jCont.full_singlecont[i].GetType().GetProperty(xSplit[1]).SetValue(jCont.full_singlecont[i], retSetVal);
												successCheck = true;

											}
											catch
											{

											}
										}
									}
									break;
								}
							}
						}


						return successCheck;

					case "JSON_accounting":

						if (jAcc is not null)
						{
							// The accounting entry is located the same way. The only call shown
							// passes null for jAcc, so there this branch returns false.
							for (int i = 0; i < jCont.full_accounting.Count; i++)
							{
								// set new sample content
								if (jCont.full_accounting[i] == jAcc)
								{
									try
									{
										retSetVal = Convert.ChangeType(retSetVal, Nullable.GetUnderlyingType(jCont.full_accounting[i].GetType().GetProperty(xSplit[1]).PropertyType));

									}
									catch
									{
										retSetVal = (string)retSetVal;
									}
									jCont.full_accounting[i].GetType().GetProperty(xSplit[1]).SetValue(jCont.full_accounting[i], retSetVal);
									successCheck = true;
									break;
								}
							}
						}
						return successCheck;
					// Unknown prefixes write nothing and report false.
					default:
						return successCheck;


				}
			}

			/// <summary>
			/// Produces the value for a StandardLDTField definition from a fixed key. Keys cover
			/// placeholders that ConvertToLDT fills later, codes chosen from the job's lab and
			/// accounting type, the document ID, module data, and a country value looked up through
			/// a reference. Any other key falls back to a same-named property of the sub-lab
			/// object.
			/// </summary>
			string getStandard(string jField, JSON_datadetail.JSON_fulldata jCont, string jContField, JSON_datadetail.JSON_pathogens? jPathogen, JSON_datadetail.JSON_antibiotics? jAntibiotic)
			{
				switch (jField)
				{
					case "GESAMTLAENG":
						// The eight zeros match the zero tail of the total-length placeholder that
						// ConvertToLDT replaces with the summed line lengths.
						return "00000000";
					case "HASH":
						// ReplaceHASHVALUE looks for this text, inside its field row, to insert
						// the SHA-1 hash.
						return "HASHVALUE";
					case "KVZERT":

						// The returned certificate string switches once the current date reaches a
						// fixed cutoff, so output depends on when the conversion runs.
						if (DateTime.Now.Date >= new DateTime(2023, 04, 01)) return "X/43/2304/36/613";
						return "X/43/2002/38/613";

					case "LDT2SATZ":
						// efaReis takes precedence over the accounting type, three accounting
						// types give 8202, and every other case gives 8201. The LDT key below
						// repeats the same choice.
						if (jCont.full_maindetail.main_LabType == JSON_enums.jobLabType.efaReis) return "8203";

						if (jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.rechnungich ||
							jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.rechnungmanual ||
							jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.zielkostenlos) return "8202";

						return "8201";

					case "DOCID":
						return jCont.Id.ToString();
					case "MODULE":
						return _exportingModule;
					case "MODULEVERSION":
						return _exportingModuleVersion;
					default:

						// The part after '^' in jContField is resolved as a reference. If the
						// lookup or the string cast throws, that part is returned as literal text.
						if (jField.StartsWith("LDT3COUNTRY^"))
						{
							try
							{
								string retCont = (string)GetContent(jCont, null, null, jContField.Split("^")[1], jPathogen, jAntibiotic);

								return retCont;
							}
							catch
							{
								return jField.Split("^")[1];
							}
						}

						if (jField == "LDT")
						{
							if (jCont.full_maindetail.main_LabType == JSON_enums.jobLabType.efaReis)
							{
								return "8203";
							}
							else
							{
								if (jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.rechnungich ||
								jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.rechnungmanual ||
								jCont.full_maindetail.main_AccType == JSON_enums.jobAccountingType.zielkostenlos)
								{
									return "8202";
								}
								else
								{
									return "8201";
								}
							}
						}

						// Without a sub-lab object every remaining key yields an empty string.
						if (_intSubClass is null) return "";

						Dictionary<string, object?> xObj = new Dictionary<string, object?>
						{
							{ "Standard", _intSubClass }
						};

						if (!xObj.TryGetValue("Standard", out var xKeyValue))
						{
							return jField;
						}

						// Reads the property named by the key from the sub-lab object. ToString on
						// a null value throws, and the StandardLDTField caller turns that into an
						// empty string.
						return xKeyValue?.GetPropertyValue(jField).ToString();

				}
			}

			/// <summary>
			/// Normalizes values read by GetContent. Strings pass through Tools.RemoveVaultFormat,
			/// and those that hold a comma and parse as a de-DE number get the comma replaced by a
			/// dot, so '12,5' becomes '12.5'. DateTime values are converted into the job's time
			/// zone, and other types are returned unchanged.
			/// </summary>
			static object? AdaptValue(object? content, JSON_datadetail.JSON_fulldata jCont)
			{
				object? retCont = content;

				// Transform vault DateTime format into readable
				if (retCont is string str)
				{
					str = Tools.RemoveVaultFormat(str);

					// convert to double if series containing comma
					if(str.Contains(',') && Double.TryParse(str, NumberStyles.Float, CultureInfo.GetCultureInfo("de-DE"), out Double DoubleRes))
					{
						retCont = str.Replace(",", ".");
					}
					else
					{
						retCont = str;
					}
				}
				else if (retCont is DateTime dTime)
				{
					// change timezone
					try
					{
						// The zone ID is tried as a system time zone first and then through
						// TimeZoneConverter, which also maps between Windows and IANA names. If
						// both fail, the exception reaches the caller.
						retCont = TimeZoneInfo.ConvertTime(dTime, TimeZoneInfo.FindSystemTimeZoneById(jCont.full_timezoneStr));
					}
					catch
					{
						retCont = TimeZoneInfo.ConvertTime(dTime, TZConvert.GetTimeZoneInfo(jCont.full_timezoneStr));
					}
				}


				return retCont;
			}

			
			/// <summary>
			/// Turns one field definition into zero or more LDT rows for the current context (job,
			/// single content, sample, pathogen, antibiotic). The conversion type yields a raw
			/// string. Then the 9106 code-page hook, ignore-marker removal, FilterType, the
			/// dependency check and ApplyRules run in that order, and an empty result means no
			/// rows. Any exception also yields an empty list.
			/// </summary>
			List<LDTRow>? getLDTRowFromContent(JSON_datadetail.JSON_fulldata jCont, JSON_datadetail.JSON_snglcontent? jSngl, JSON_datadetail.JSON_samples? jSample, ConversionLDT_snglData constrCont, bool isMIBI, JSON_datadetail.JSON_pathogens? jPathogen = null, JSON_datadetail.JSON_antibiotics? jAntibiotic = null)
			{
				// Convert all Contents into common LDT format
				try
				{
					Converters conv = new Converters();


					string res = "";

					// These fields may hold several lines and are wrapped below; LDT3 exports add
					// 8420 to the set.
					bool convTypeStat = (new string[] { "8460", "8470", "8480", "8490" }).Contains(constrCont.LDTField);

					if (!convTypeStat)
					{
                        if (_isLdt3Export)
                        {
							convTypeStat = (new string[] { "8420" }).Contains(constrCont.LDTField);

						}
					}
					

					bool isPdfBlob = false;

					switch (constrCont.LDTConvType)
					{
						case Conversion_enums.LDTConversionTypes.Script:
							// The referenced content is formatted as a string and handed to the
							// script's 'run' function. The script text comes from LDTContentInfo,
							// and the engine stops it after 10 seconds.
							string jsonObjString = $"{GetContent(jCont, jSngl, jSample, constrCont.LDTContent, jPathogen, jAntibiotic)}";

							Engine engine = new Engine(options =>
							{
								options.TimeoutInterval(TimeSpan.FromSeconds(10));
							});

							Jint.Native.JsValue evalCont = engine.Execute(constrCont.LDTContentInfo).Invoke("run", jsonObjString);

							res = evalCont.ToString();
							break;
						// Parts separated by '|' are concatenated. A '$' prefix marks literal text
						// and everything else is resolved, so '$A|full_samples.sample_Index' with
						// index 3 gives 'A3'.
						case Conversion_enums.LDTConversionTypes.Content:

							// if ldt_content is a combined string, loop
							foreach (string ldt_content in constrCont.LDTContent.Split("|"))
							{

								if (ldt_content.StartsWith("$"))
								{
									res += $"{ldt_content.Substring(1, ldt_content.Length - 1)}";

								}
								else
								{
									res += $"{GetContent(jCont, jSngl, jSample, ldt_content, jPathogen, jAntibiotic)}";


								}

							}



							// truncate length if content info is a number
							if (!string.IsNullOrEmpty(constrCont.LDTContentInfo) && !string.IsNullOrEmpty(res))
							{
								// A numeric LDTContentInfo caps the length, so '5' turns 'ABCDEFG'
								// into 'ABCDE'. ApplyRules later left-pads with zeros to the same
								// number.
								if (int.TryParse(constrCont.LDTContentInfo, out int ldtInfoInt))
								{
									int.TryParse(constrCont.LDTContentInfo, out int trunkLength);
									if (res.Length > trunkLength)
									{
										res = res.Substring(0, trunkLength);
									}
								}
							}
							break;
						case Conversion_enums.LDTConversionTypes.String:
							res = constrCont.LDTContent;
							break;
						case Conversion_enums.LDTConversionTypes.TimeStamp:
							// Stamps the current time, not a job date, using the keyword or custom
							// format in LDTContent.
							res = DateTimeToString(DateTime.Now, constrCont.LDTContent);
							break;
						case Conversion_enums.LDTConversionTypes.GetSnglContent:

							// REFCOMBINE reads '|'-separated parts of LDTContentInfo in this
							// order: low and high reference fields, an optional result field,
							// literal low and high placeholders, and a field that decides whether
							// a numeric range is dropped. The (string) casts throw for non-string
							// values, and the outer catch then returns no rows.
							if (constrCont.LDTContent == "REFCOMBINE")
							{
								string refReflow = (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[0], jPathogen, jAntibiotic);
								string refRefhigh = (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[1], jPathogen, jAntibiotic);
								string refRes = constrCont.LDTContentInfo.Split("|").Length > 2 ? (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[2], jPathogen, jAntibiotic) : "";
								string resIfReflow = constrCont.LDTContentInfo.Split("|").Length > 3 ? constrCont.LDTContentInfo.Split("|")[3] : "";
								string resIfRefhigh = constrCont.LDTContentInfo.Split("|").Length > 4 ? constrCont.LDTContentInfo.Split("|")[4] : "";
								string ifRefres = constrCont.LDTContentInfo.Split("|").Length > 5 ? (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[5], jPathogen, jAntibiotic) : "";

								// Clear consecutive duplicates
								if (refReflow is null) refReflow = "";
								// A bound equal to its non-empty placeholder text counts as
								// missing.
								if (refReflow == resIfReflow && resIfReflow != "") refReflow = "";
								if (refRefhigh is null) refRefhigh = "";
								if (refRefhigh == resIfRefhigh && resIfRefhigh != "") refRefhigh = "";
								if (refRes is null) refRes = "";
								if (ifRefres is null) ifRefres = "";

								// prepend blank
								string tempRefCombined = "";

								// Combine!
								if (refReflow != "" && refRefhigh != "")
								{
									// With both bounds present, commas become dots in a range, so
									// '3,5' and '5,0' give '3.5 - 5.0'.
									tempRefCombined += refReflow.Replace(",", ".") + " - " + refRefhigh.Replace(",", ".");
								}
								else if (refReflow != "" && refRefhigh == "")
								{
									// A lone bound that is numeric once separators are removed
									// gets a '>' prefix when it is the low bound and '<' when it
									// is the high bound. Non-numeric text is kept as it is.
									if (long.TryParse(refReflow.Replace(",", "").Replace(".", ""), out long refResLong))
									{
										tempRefCombined += "> " + refReflow.Replace(",", ".");
									}
									else
									{
										tempRefCombined += (refReflow + "");
									}

								}
								else if (refReflow == "" && refRefhigh != "")
								{
									if (long.TryParse(refRefhigh.Replace(",", "").Replace(".", ""), out long refResLong))
									{
										tempRefCombined += "< " + refRefhigh.Replace(",", ".");
									}
									else
									{
										tempRefCombined += (refRefhigh + "");
									}
								}

								// Check if it already exists within refRes (unformatted)
								if(refRes != "")
								{
									// The range is dropped when it equals the first line of the
									// result field, so it is not written twice.
									if (tempRefCombined == refRes.Split(Environment.NewLine)[0])
									{
										tempRefCombined = "";
									}
								}

								if (ifRefres != "")
								{
									// If the decision field is not numeric after stripping
									// comparison signs, spaces, separators and dashes, a numeric
									// range is dropped. With 'positive' there, '3.5 - 5.0' strips
									// to '3550', parses, and is cleared.
									if (long.TryParse(ifRefres.Replace("<", "").Replace(">", "").Replace(" ", "").Replace("=", "").Replace(",", "").Replace(".", "").Replace("-", ""), out long refResLong))
									{ }
									else if (long.TryParse(tempRefCombined.Replace("<", "").Replace(">", "").Replace(" ", "").Replace("=", "").Replace(",", "").Replace(".", "").Replace("-", ""), out long refComResLong))
									{
										tempRefCombined = "";
									}
								}


								res += tempRefCombined;

							}
							else
							{
								string splitter = "";
								string ifGetContent = constrCont.LDTContentInfo;

								// 'Ignore^value^info' sets a value that clears the final result
								// when they are equal. The third '^' piece becomes the format or
								// condition string.
								if (constrCont.LDTContentInfo.StartsWith("Ignore^"))
								{
									splitter = constrCont.LDTContentInfo.Split("^")[1];
									ifGetContent = constrCont.LDTContentInfo.Split("^")[2];
								}

								object? snglContent = GetContent(jCont, jSngl, jSample, constrCont.LDTContent, jPathogen, jAntibiotic);


								// Only the listed types produce text; null and every other type
								// leave res empty before the conditions run.
								switch (snglContent)
								{
									case DateTime dateTime:
										res = DateTimeToString(dateTime, ifGetContent);
										break;
									case JSON_enums.sexEnum sexEnum:
										// NUM gives 1 for male, 2 for female and 0 otherwise; any
										// other info gives the enum name in upper case.
										if (ifGetContent == "NUM")
										{


											switch (sexEnum)
											{
												case JSON_enums.sexEnum.male:
													res = "1";
													break;
												case JSON_enums.sexEnum.female:
													res = "2";
													break;
												default:
													res = "0";
													break;

											}

										}
										else
										{
											res = sexEnum.ToString().ToUpper();
										}
										break;
									case JSON_enums.jobStatus jobStatusContent:
										// LDT3 maps canceled, on-hold and follow-up jobs to 2 and
										// all others to 1; LDT2 uses the converter's mapping.
										if (_isLdt3Export)
										{
											switch (jobStatusContent)
											{
												case JSON_enums.jobStatus.canceled:
													res = "2";
													break;
												case JSON_enums.jobStatus.onhold:
													res = "2";
													break;
												case JSON_enums.jobStatus.followup:
													res = "2";
													break;
												default:
													res = "1";
													break;
											}
										}
										else
										{
											res = conv.ConvertJobStatus(jobStatusContent);
										}
										break;

									case JSON_enums.jobAccountingType jobAccTypeContent:
										res = _isLdt3Export ? conv.GetAccountingTypeLdt3(constrCont.LDTField, jobAccTypeContent) : conv.GetAccountingType(constrCont.LDTField, jobAccTypeContent);
										break;

									case JSON_enums.parameterStatus testStatusContent:
										if (_isLdt3Export)
										{
											// LDT3 uses two-digit status codes here. Switched-off
											// and cancelled share 12, and statuses not listed get
											// 01, like onhold.
											switch (testStatusContent)
											{
												case JSON_enums.parameterStatus.internalvalidated:
													res = "06";
													break;
												case JSON_enums.parameterStatus.switchedoff:
													res = "12"; // formal 13
													break;
												case JSON_enums.parameterStatus.legallyvalidated:
													res = "08";
													break;
												case JSON_enums.parameterStatus.cancelled:
													res = "12";
													break;
												case JSON_enums.parameterStatus.exported:
													res = "02";
													break;
												case JSON_enums.parameterStatus.onhold:
													res = "01";
													break;
												default:
													res = "01";
													break;
											}
											
										}
										else
										{
											res = conv.GetTestStatus(testStatusContent);
										}
											break;

									case string str:
										// Any other info string, a condition list included, is
										// passed to RegexHelper as the pattern, and a null return
										// keeps the raw string.
										if (ifGetContent is "NONNUMERIC" or "NUMERIC")
										{
											res = str;
										}
										else
										{
											// check if content contains regex
											res = new RegexHelper().ExtractValue(str, ifGetContent) ?? str;
										}
										break;

									case int num:
										res = num.ToString();
										break;
								}

								if (!string.IsNullOrEmpty(ifGetContent))
								{
									// Conditions run left to right on the '|'-separated parts,
									// each on the result of the one before. Numeric tests strip
									// dots and commas before long.TryParse, so '12,5' counts as
									// numeric and '1e5' does not.
									foreach (string ldtContentCondition in ifGetContent.Split("|"))
									{
										switch (ldtContentCondition)
										{
											case "NONNUMERIC":
												if (long.TryParse(res.Replace(".", "").Replace(",", ""), out long valueInt))
												{
													res = "";
												}
												break;

											case "NUMERIC":
												if (!long.TryParse(res.Replace(".", "").Replace(",", ""), out long numValueInt))
												{
													res = "";
												}
												break;

											default:
												// GETBYSPLIT^n^sep keeps the zero-based n-th piece,
												// with '|' as the default separator.
												// 'GETBYSPLIT^1^;' on 'a;b;c' gives 'b', and an
												// index out of range leaves res unchanged.
												if (ldtContentCondition.StartsWith("GETBYSPLIT^"))
												{
													try
													{
														string[] fncSplit = ldtContentCondition.Split("^");
														string splitCond = "|";
														if (fncSplit.Length > 2) splitCond = fncSplit[2];
														res = res.Split(splitCond)[int.Parse(fncSplit[1])];
													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IF^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														// Parts that contain a dot and start with JSON,
														// scont, main or full are replaced by their current
														// values, so the compare value and both outcomes can
														// come from the data.
														for (int i = 0; i < ifSplit.Length; i++)
														{
															//if field -> get content
															if (ifSplit[i].Contains(".") && ifSplit[i] != "")
															{
																if (ifSplit[i].StartsWith("JSON") || ifSplit[i].StartsWith("scont") || ifSplit[i].StartsWith("main") || ifSplit[i].StartsWith("full"))
																{
																	try
																	{
																		ifSplit[i] = GetContent(jCont, jSngl, jSample, ifSplit[i], jPathogen, jAntibiotic).ToString();
																	}
																	catch
																	{
																		ifSplit[i] = "";
																	}
																}
															}
														}


														// IF^x^then^else compares res, with null or empty
														// read as '', against x. 'IF^^none^ok' turns an
														// empty result into 'none'. Fewer than four parts
														// throw and leave res unchanged.
														res = ((string.IsNullOrEmpty(res) ? "" : res)) == ifSplit[1] ? ifSplit[2] : ifSplit[3];

													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IFLEN^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														for (int i = 0; i < ifSplit.Length; i++)
														{
															//if field -> get content
															if (ifSplit[i].Contains(".") && ifSplit[i] != "")
															{
																if (ifSplit[i].StartsWith("JSON") || ifSplit[i].StartsWith("scont") || ifSplit[i].StartsWith("main") || ifSplit[i].StartsWith("full"))
																{
																	try
																	{
																		ifSplit[i] = GetContent(jCont, jSngl, jSample, ifSplit[i], jPathogen, jAntibiotic).ToString();
																	}
																	catch
																	{
																		ifSplit[i] = "";
																	}
																}
															}
														}

														// IFLEN^op^n^then^else compares the result's length
														// with n using >, = or <; any other operator leaves
														// res as it is.
														string ldtCompare = ifSplit[1];

														switch (ldtCompare)
														{
															case ">":
																res = (!string.IsNullOrEmpty(res) ? res : "").Length > int.Parse(ifSplit[2]) ? ifSplit[3] : ifSplit[4];
																break;
															case "=":
																res = (!string.IsNullOrEmpty(res) ? res : "").Length == int.Parse(ifSplit[2]) ? ifSplit[3] : ifSplit[4];
																break;
															case "<":
																res = (!string.IsNullOrEmpty(res) ? res : "").Length < int.Parse(ifSplit[2]) ? ifSplit[3] : ifSplit[4];
																break;
															default:
																break;
														}

													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IFLENMV^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														// IFLENMV^op^n^target^value writes the current
														// result into the target field through SetContent
														// when the length test holds, and on success
														// replaces res with the value part. res is passed by
														// ref, so SetContent may already have edited it even
														// when it reports failure.
														switch (ifSplit[1])
														{
															case ">":
																if ((!string.IsNullOrEmpty(res) ? res : "").Length > int.Parse(ifSplit[2]))
																{
																	if (SetContent(jCont, jSngl, jSample, null, ifSplit[3], ref res, out string xOld, null, jPathogen, jAntibiotic)) res = ifSplit[4];
																}
																break;
															case "=":
																if ((!string.IsNullOrEmpty(res) ? res : "").Length == int.Parse(ifSplit[2]))
																{
																	if (SetContent(jCont, jSngl, jSample, null, ifSplit[3], ref res, out string xOld, null, jPathogen, jAntibiotic)) res = ifSplit[4];
																}
																break;
															case "<":
																if ((!string.IsNullOrEmpty(res) ? res : "").Length < int.Parse(ifSplit[2]))
																{
																	if (SetContent(jCont, jSngl, jSample, null, ifSplit[3], ref res, out string xOld, null, jPathogen, jAntibiotic)) res = ifSplit[4];
																}
																break;
															default:
																break;
														}

													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IFEMPTY^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														// IFEMPTY^value substitutes a default for a null or
														// empty result.
														if (string.IsNullOrEmpty(res)) res = ifSplit[1];

													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IFNUMERIC^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														// IFNUMERIC^field and IFNONNUMERIC^field test
														// another field's value, not res, and clear res when
														// the test fails. A null value makes ToString throw,
														// which leaves res unchanged.
														if (!long.TryParse(GetContent(jCont, jSngl, jSample, ifSplit[1], jPathogen, jAntibiotic).ToString()?.Replace(".", "").Replace(",", ""), out var tempRes))
														{
															// not numeric
															res = "";
														}

													}
													catch
													{

													}
												}
												else if (ldtContentCondition.StartsWith("IFNONNUMERIC^"))
												{
													try
													{
														string[] ifSplit = ldtContentCondition.Split("^");

														if (long.TryParse(GetContent(jCont, jSngl, jSample, ifSplit[1], jPathogen, jAntibiotic).ToString()?.Replace(".", "").Replace(",", ""), out var tempRes))
														{
															res = "";
														}

													}
													catch
													{

													}
												}
												break;

										}
									}
								}
								
								// The Ignore value is compared last, after all conditions have
								// run.
								if (splitter != "")
								{
									if (splitter == res)
									{
										res = "";
									}
								}

							}
							break;
						case Conversion_enums.LDTConversionTypes.PDF_Blob:
							// Convert.ToBase64String throws on null, so without PDF bytes the
							// outer catch returns no rows.
							res = Convert.ToBase64String(_pdfFileData);
							isPdfBlob = true;
							break;
						case Conversion_enums.LDTConversionTypes.StandardLDTField:
							try
							{
								// LDTContent is both the key and the reference source used by
								// LDT3COUNTRY keys.
								res = getStandard(constrCont.LDTContent, jCont, constrCont.LDTContent, jPathogen, jAntibiotic);
							}
							catch
							{
								res = "";
							}
							break;
						default:
							break;
					}

					// TestFix: encyption version for current device
					try
					{
						// A 9106 result of 1 to 4 selects the code page that ConvertToLDT reports;
						// any other value keeps the current one.
						if (constrCont.LDTField == "9106")
						{

							_intFileEncrypt = res switch
							{
								"1" => 1011,
								"2" => 437,
								"3" => 28591,
								"4" => 28605,
								_ => _intFileEncrypt,
							};
						}
					}
					catch
					{

					}

					// PrependProfileInfo sets this marker on profile header entries. In LDT3 it is
					// blanked so those fields drop out.
					if (res == "!!IGNORERESULT!!" && _isLdt3Export) res = "";

					res = conv.FilterType(constrCont.LDTContentInfo, res);

					// manage force complete field
					if (constrCont.LDTChkFields?.Any() == true)
					{
						// LDTChkFields makes this field depend on other fields. With LDTChkAll
						// set, the first empty dependency clears res; without it, res is kept when
						// at least one dependency counts as filled. An empty 'acc_' dependency
						// counts against the field only when the single content has no accounting
						// list at all.
						try
						{
							bool checkComplete = false;
							foreach (object completeDetail in constrCont.LDTChkFields.Select(snglBed =>
								GetContent(jCont, jSngl, jSample, snglBed, jPathogen, jAntibiotic)))
							{
								// just check sample accounting for these linebeds
								if (constrCont.LDTChkFields.Any(x => x.Contains("acc_")) && (completeDetail == null || string.IsNullOrEmpty(completeDetail.ToString())))
								{
									if (jSngl.scont_accounting == null)
									{
										if (!constrCont.LDTChkAll) continue;

										res = "";

										checkComplete = false;
										break;
									}
								}
								else
								{
									if (completeDetail == null || string.IsNullOrEmpty(completeDetail.ToString()) || ((object)completeDetail == (object)"!!IGNORERESULT!!" && _isLdt3Export))
									{
										if (!constrCont.LDTChkAll) continue;

										res = "";

										checkComplete = false;
										break;
									}
									
								}

								checkComplete = true;
							}

							if (!checkComplete)
							{
								res = "";
							}

						}
						catch
						{

						}
					}

					// Runs after FilterType and the dependency check, so the padding applies to
					// the final text.
					res = ApplyRules(jSngl, constrCont, res);

					// Empty output produces no row at all, which is how optional fields vanish.
					if (string.IsNullOrEmpty(res)) return new List<LDTRow>();


					// '~' in content marks a line break. Trailing breaks are trimmed so that no
					// empty last row is written.
					res = res.Replace("~", Environment.NewLine);
					// Clear end line (occurs by adding linebook fields)
					res = res.TrimEnd(new char[] { '\r', '\n' });

					// If the LDT field is not allowed to have EOL, split with EOL chars
					List<string> sngLIA = new List<string>();

					// Multi-line fields and any text with a line break are split at the breaks,
					// and each line is wrapped at 60 characters through the WrapAt extension.
					if (convTypeStat || res.Contains("~") || res.Contains(Environment.NewLine))
					{
						List<string> splitRes = new List<string>();
						splitRes.AddRange(res.Split(Environment.NewLine));
						foreach (string sngLine in splitRes)
						{
							sngLIA.AddRange(sngLine.GetLines().SelectMany(x => x.WrapAt(60)));
						}
					}
					else if (isPdfBlob)
					{
						// PDF data is cut into fixed 60-character pieces, so 150 characters give
						// pieces of 60, 60 and 30.
						List<string> splitRes = new List<string>();
						splitRes.AddRange(res.Split(Environment.NewLine));
						foreach (string sngLine in splitRes)
						{
							string XCont = sngLine;
							bool ContIsTooLongCheck = true;
							do
							{
								if (XCont.Length > 60)
								{
									sngLIA.Add(XCont.Substring(0, 60));
									XCont = XCont.Substring(60, XCont.Length - 60);
								}
								else
								{
									sngLIA.Add(XCont);
									ContIsTooLongCheck = false;
								}
							} while (ContIsTooLongCheck);
						}

					}
					else
					{
						// No line break is left at this point, so the field stays in one row.
						sngLIA.AddRange(res.Replace(Environment.NewLine, "~").Split(Environment.NewLine));
					}



					List<LDTRow> retRes = new List<LDTRow>();
					foreach (string sngLine in sngLIA)
					{
						// For MIBI jobs the field number runs through every replacement map that
						// contains it, in list order. The filter reads the current number lazily,
						// so maps {A: B} and {B: C} turn A into C.
						if (isMIBI && _mibiFieldReplace != null)
						{
							string mibiLDTField = constrCont.LDTField;

							foreach (Dictionary<string, string> fieldDict in _mibiFieldReplace.Where(fieldDict => fieldDict.ContainsKey(mibiLDTField)))
							{
								mibiLDTField = fieldDict[mibiLDTField];
							}

							// Every line of the field gets the same field number.
							retRes.Add(new LDTRow(mibiLDTField, sngLine, 0));
						}
						else
						{
							retRes.Add(new LDTRow(constrCont.LDTField, sngLine, 0));
						}
					}

					return retRes;
				}
				catch
				{
				}
				// Reached only after an exception, in which case the field contributes nothing.
				return new List<LDTRow>();
			}

			/// <summary>
			/// Applies the last per-field rules to the trimmed text. 8614 is dropped when the
			/// single content has no accounting list, and 5005 when there is no accounting entry or
			/// the first entry's acc_IDCount is at most 1. Otherwise a numeric LDTContentInfo
			/// left-pads with zeros, so '7' with '3' becomes '007'. A null acc_IDCount makes the
			/// comparison false and keeps 5005.
			/// </summary>
			private static string? ApplyRules(JSON_datadetail.JSON_snglcontent? jSngl, ConversionLDT_snglData constrCont, string? hstri)
			{
				hstri = hstri?.Trim();

				return constrCont.LDTField switch
				{
					"8614" when jSngl.scont_accounting is null => string.Empty,
					"5005" when jSngl.scont_accounting?.Any() is not true || jSngl.scont_accounting?.FirstOrDefault()?.acc_IDCount <= 1 => string.Empty,
					_ => int.TryParse(constrCont.LDTContentInfo, out var number) ? hstri?.PadLeft(number, '0') : hstri
				};
			}

			/// <summary>
			/// Maps keywords to fixed formats and hands anything else to DateTime.ToString as a
			/// custom format. NOWTIME keeps the parentheses as literal characters, so 14:05:09.37
			/// gives '140509(37)'.
			/// </summary>
			private string DateTimeToString(DateTime time, string format)
			{
				return format switch
				{
					"NOWDATE" => time.ToString("yyyyMMdd"),
					"NOWDATEOLD" => time.ToString("ddMMyyyy"),
					"NOWTIME" => time.ToString("HHmmss(ff)"),
					"NOWSTIME" => time.ToString("HHmmss"),
					"TIME" => time.ToString("HHmm"),
					_ => time.ToString(format),
				};
			}
			#endregion

			/// <summary>
			/// Renders one record group. Without isMulti each definition runs once with no sample
			/// or single content. With isMat every sample gets the whole list in turn. With isParam
			/// every single content, with profile header entries placed in front, gets the whole
			/// list, plus repeated blocks for further accounting entries and for pathogens and
			/// antibiotics. Rows are joined, doubled line breaks are collapsed, and any exception
			/// gives an empty string.
			/// </summary>
			public string ConvertSnglContent(JSON_datadetail.JSON_fulldata jFull, List<ConversionLDT_snglData> snglSchemeCont, bool isMulti, bool isMat, bool isParam)
			{
				try
				{
					string retRes = "";

					// Null mentioned for contents

					if (jFull.full_samples == null) jFull.full_samples = new List<JSON_datadetail.JSON_samples>();

					// full_samples was replaced by an empty list above when it was null, because
					// the sample lookups below call FirstOrDefault on it.
					if (isMulti)
					{
						if (isMat)
						{
							// Sample-major order: all definitions for the first sample, then all
							// for the next.
							foreach (LDTRow retCont in jFull.full_samples.SelectMany(jContDetail => snglSchemeCont, (jContDetail, contDetail) => new { jContDetail, contDetail }).SelectMany(i => getLDTRowFromContent(jFull, null, i.jContDetail, i.contDetail, _isMibiJob)))
							{
								try
								{
									string resConv = retCont.GetLDTRow(true);
									if (!string.IsNullOrEmpty(resConv)) retRes += resConv;
								}
								catch
								{
								}
							}
						}
						else if (isParam)
						{
							if (jFull.full_singlecont == null)
							{
								return retRes.Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");
							}

							foreach (JSON_datadetail.JSON_snglcontent jContDetail in PrependProfileInfo(jFull.full_singlecont))
							{
								if (jContDetail.scont_accounting != null)
								{
									// An empty accounting list becomes null, so ApplyRules and the
									// 'acc_' dependency checks treat it as absent.
									if (jContDetail.scont_accounting.Count == 0) jContDetail.scont_accounting = null;
								}

								List<ConversionLDT_snglData> snglRepAccountingMulti = new List<ConversionLDT_snglData>();
								List<ConversionLDT_snglData> snglRepPathogens = new List<ConversionLDT_snglData>();
								string lastAccountingParam = "";
								string lastPathoParam = "";

								if (jContDetail.scont_accounting != null)
								{
									// Definitions that read 'acc_' data form the block repeated
									// per further accounting entry. The field, content and info
									// string of the last one mark where the repeat is inserted.
									if (jContDetail.scont_accounting.Count > 0)
									{
										// Get all multi params from single content
										snglRepAccountingMulti.AddRange(
											snglSchemeCont
												.Where(contDetail => contDetail.LDTContent.Contains("acc_")));

										if (snglRepAccountingMulti.Count > 0) lastAccountingParam = snglRepAccountingMulti[snglRepAccountingMulti.Count - 1].LDTField + "|" + snglRepAccountingMulti[snglRepAccountingMulti.Count - 1].LDTContent + "|" + snglRepAccountingMulti[snglRepAccountingMulti.Count - 1].LDTContentInfo;

									}
								}

								if (jFull.full_pathogens != null)
								{
									// Pathogens belong to this single content when patho_sampleID
									// equals scont_prbnr. The 'patho_' and 'antibio_' definitions
									// then form a block, and its last entry marks where the block
									// is emitted.
									if (jFull.full_pathogens.Any(x => x.patho_sampleID == jContDetail.scont_prbnr))
									{
										// Get all multi pathogen params from single content
										snglRepPathogens.AddRange(
										snglSchemeCont
											.Where(contDetail => contDetail.LDTContent.Contains("patho_") || contDetail.LDTContent.Contains("antibio_")));

										if (snglRepPathogens.Count > 0) lastPathoParam = snglRepPathogens[snglRepPathogens.Count - 1].LDTField + "|" + snglRepPathogens[snglRepPathogens.Count - 1].LDTContent + "|" + snglRepPathogens[snglRepPathogens.Count - 1].LDTContentInfo;

									}
								}

								// process each single content

								// add snglSchemCont
								foreach (ConversionLDT_snglData snglDetail in snglSchemeCont)
								{
									// The sample for a single content is the one whose
									// sample_Index equals scont_prbindx, or null when none
									// matches.
									foreach (LDTRow retCont in getLDTRowFromContent(jFull, jContDetail, jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index), snglDetail, _isMibiJob))
									{

										try
										{
											string resConv = retCont.GetLDTRow(true);
											if (!string.IsNullOrEmpty(resConv)) retRes += resConv;
										}
										catch
										{

										}
									}

									if (!(snglRepAccountingMulti.Count > 0)) continue;
									if ((snglDetail.LDTField + "|" + snglDetail.LDTContent + "|" + snglDetail.LDTContentInfo) !=
										lastAccountingParam)
										continue;

									// GetContent exposes only the first accounting entry, so
									// removing the head and rerunning the 'acc_' definitions emits
									// one block per further entry. With [A1, A2, A3] the regular
									// pass uses A1 and the loop uses A2, then A3, then an empty
									// list. The list on the job data itself ends up empty.
									while (jContDetail.scont_accounting.Count > 0)
									{
										jContDetail.scont_accounting.RemoveAt(0);

										foreach (LDTRow retCont in snglRepAccountingMulti.SelectMany<ConversionLDT_snglData, LDTRow>(snglDetail => getLDTRowFromContent
											(jFull, jContDetail, jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index), snglDetail, _isMibiJob)))
										{
											try
											{
												string resConv = retCont.GetLDTRow(true);
												if (!string.IsNullOrEmpty(resConv)) retRes += resConv;
											}
											catch
											{

											}

										}

									}

									// Multi (pathogens)
									if (!(snglRepPathogens.Count > 0)) continue;
									if ((snglDetail.LDTField + "|" + snglDetail.LDTContent + "|" + snglDetail.LDTContentInfo) !=
										lastPathoParam)
										continue;

									foreach (JSON_datadetail.JSON_pathogens singlePatho in jFull.full_pathogens.Where(x => x.patho_sampleID == jContDetail.scont_prbnr))
									{
										// Each pathogen for this sample number is paired with each
										// of its antibiotics, and the pathogen definitions run
										// once per pair.
										foreach (JSON_datadetail.JSON_antibiotics singleAntibiot in singlePatho.patho_antibiotics == null ?
											new List<JSON_datadetail.JSON_antibiotics>()
											{
												new() {antibio_name = "" }, // needed for default resistances within patho
											} : singlePatho.patho_antibiotics)
										{
											foreach (LDTRow retCont in snglRepPathogens.SelectMany<ConversionLDT_snglData, LDTRow>(snglDetail => getLDTRowFromContent
												(jFull, jContDetail, jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index), snglDetail, _isMibiJob, singlePatho, singleAntibiot)))
											{
												try
												{
													string resConv = retCont.GetLDTRow(true);
													if (!string.IsNullOrEmpty(resConv)) retRes += resConv;
												}
												catch
												{

												}

											}
										}
									}

								}
							}

						}
					}
					else
					{
						// Single-record mode: each definition runs once against job-level data
						// only.
						foreach (ConversionLDT_snglData snglDetail in snglSchemeCont)
						{
							try
							{
								foreach (LDTRow retCont in getLDTRowFromContent(jFull, null, null, snglDetail, _isMibiJob))
								{

									try
									{
										string resConv = retCont.GetLDTRow(true);
										if (!string.IsNullOrEmpty(resConv)) retRes += resConv;
									}
									catch
									{

									}
								}
							}
							catch
							{

							}
						}
					}



					// Collapses doubled line breaks. Each Replace makes one pass, which is why
					// some replacements repeat in the chain.
					return retRes.Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");
				}
				catch (Exception ex)
				{
					return "";
				}
			}

			/// <summary>
			/// Streams the single contents and inserts a synthetic header entry before each item
			/// whose origin short name differs from the previous item's origin, so origins P, P, Q
			/// yield header P, item, item, header Q, item. An item without an origin gets no header
			/// and resets the comparison, so the next item with an origin gets a header again. The
			/// header shares the item's sample index and accounting list object. In LDT3 its
			/// result, pathogen and unit carry the ignore marker, which blanks those fields later.
			/// </summary>
			IEnumerable<JSON_datadetail.JSON_snglcontent> PrependProfileInfo(
		IEnumerable<JSON_datadetail.JSON_snglcontent> elements)
			{
				JSON_datadetail.JSON_snglcontOrigin? last = null;
				foreach (JSON_datadetail.JSON_snglcontent item in elements)
				{
					if (item.scont_origin != null && item.scont_origin.scontOrigin_originShort != last?.scontOrigin_originShort)
					{
						yield return new JSON_datadetail.JSON_snglcontent()
						{
							scont_krzl = item.scont_origin.scontOrigin_originShort,
							scont_krzl8410 = item.scont_origin.scontOrigin_originShortAlt,
							scont_krzl8434 = item.scont_origin.scontOrigin_originShortAlt,
							scont_clrName = item.scont_origin.scontOrigin_originName,
							scont_prbindx = item.scont_prbindx,

							scont_status = _isLdt3Export ? JSON_enums.parameterStatus.onhold : JSON_enums.parameterStatus.internalvalidated,

							scont_result = _isLdt3Export ? "!!IGNORERESULT!!" : string.Empty,
							scont_reflow = string.Empty,
							scont_refhigh = string.Empty,

							scont_accounting = item.scont_accounting,
							scont_LDTPatho = _isLdt3Export ? "!!IGNORERESULT!!" : string.Empty,
							scont_unit = _isLdt3Export ? "!!IGNORERESULT!!" : string.Empty,
						};

					}

					yield return item;
					// Tracks the origin of the item just yielded, not of the header.
					last = item.scont_origin;
				}
			}

			// Main
			public string ConvertToLDT(BOXBasics.JSONContent.JSONContent jCont, ConversionLDT_fulldata convScheme, SubLabClass subClass, out int fileEncrypt, Conversion_enums.conversionType convType, byte[]? pdfFile = null)
			{
				// Builds the full data with getFullData(true) and delegates to the overload below.
				return ConvertToLDT(jCont.getFullData(true), convScheme, subClass, out fileEncrypt, convType, pdfFile);
			}
			/// <summary>
			/// Stores the sub-lab object, the PDF bytes and the LDT3 flag in fields before any
			/// record group is rendered, because field conversion reads them. Groups are rendered
			/// in a fixed order (primary, header, per-sample material, header end, per-parameter
			/// rows, job end, file end) and appended when non-empty. fileEncrypt is read after all
			/// groups, so a 9106 field anywhere decides it. Length placeholders are then filled
			/// and, for LDT3, the hash row is inserted.
			/// </summary>
			public string ConvertToLDT(JSON_datadetail.JSON_fulldata jFull, ConversionLDT_fulldata convScheme, SubLabClass subClass, out int fileEncrypt, Conversion_enums.conversionType convType, byte[]? pdfFile = null)
			{
				// Convert all Contents into LDT format

				// Filter specific "job_Lab_Type"
				_intSubClass = subClass;

				string resCont = "";
				_pdfFileData = pdfFile;

				_isLdt3Export = convType == Conversion_enums.conversionType.LDT3;

				// A non-empty lab-type filter that excludes this job yields empty output but still
				// reports the current code page.
				if (convScheme.jobLabTypes is not null)
				{
					if (convScheme.jobLabTypes.Count > 0)
					{
						if (!convScheme.jobLabTypes.Contains(jFull.full_maindetail.main_LabType))
						{
							// add empty string
							fileEncrypt = _intFileEncrypt;
							return "";
						}
					}
				}

				_isMibiJob = false;
				try
				{
					// A missing main detail throws here, and the job is then treated as non-MIBI.
					_isMibiJob = jFull.full_maindetail.main_LabType == JSON_enums.jobLabType.efaReis;
				}
				catch
				{
					_isMibiJob = false;
				}


				string xResCont = "";

				// Scheme values overwrite these fields only when present.
				if (convScheme.LDTPrevHeaderCheck != null) ldtPrevHeaderCheck = convScheme.LDTPrevHeaderCheck;
				if (convScheme.LDTRowHeaderSatz != null) ldtRowHeaderSatz = convScheme.LDTRowHeaderSatz;
				if (convScheme.MIBIFieldReplace != null) _mibiFieldReplace = convScheme.MIBIFieldReplace;

				// Prim Satz
				if (convScheme.LDTPrimSatz != null)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTPrimSatz, false, false, false);
					// Output that is empty or only a newline is skipped; '&' evaluates both sides,
					// which makes no difference here.
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}
				// Header Satz
				if (convScheme.LDTKopfSatz != null)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTKopfSatz, false, false, false);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}

				// Multi MAterial
				if (convScheme.LDTMatSatz != null && convScheme.LDTMatSatz.Count > 0)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTMatSatz, true, true, false);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}

				// First LDT signature
				if (convScheme.LDTKopfEndSatz != null && convScheme.LDTKopfEndSatz.Count > 0)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTKopfEndSatz, false, false, false);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}

				// Row Satz (Multi Parameter, Pathogen, Antibiotics)
				if (convScheme.LDTRowSatz != null && convScheme.LDTRowSatz.Count > 0)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTRowSatz, true, false, true);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}

				// Second signature
				if (convScheme.LDTAufEndSatz != null && convScheme.LDTAufEndSatz.Count > 0)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTAufEndSatz, false, false, false);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}

				// LdtSatz signature
				if (convScheme.LDTEndSatz != null && convScheme.LDTEndSatz.Count > 0)
				{
					xResCont = ConvertSnglContent(jFull, convScheme.LDTEndSatz, false, false, false);
					if (!string.IsNullOrEmpty(xResCont) & xResCont != "\n") resCont += xResCont;
				}


				// Output local encrypt
				fileEncrypt = _intFileEncrypt;



				// ---

				// Replace LengthPlaceHolder
				resCont = ReplaceLengthPlaceHolders(resCont).Replace("017920200000000", "0179202" + getAllLength(resCont).ToString("00000000"))
				.Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");

				// Add Hash
				if (convType == Conversion_enums.conversionType.LDT3)
				{
					// Runs after the lengths are filled, so the hash covers the final text.
					resCont = ReplaceHASHVALUE(resCont);
				}

				// The total length was summed on the text before the chunk placeholders were
				// filled. That gives the same sum because each placeholder and its replacement are
				// equally wide: '014810000000' and '0148100' plus five digits are both 12
				// characters.
				return resCont;
			}

			/// <summary>
			/// Replaces the first hash placeholder row with a 9300 row that holds the SHA-1 of all
			/// text before it, encoded in code page 28605. Input without the placeholder is
			/// returned unchanged.
			/// </summary>
			public string ReplaceHASHVALUE(string input)
			{
				if (!input.Contains("0189300HASHVALUE")) return input;

				Encoding enc = CodePagesEncodingProvider.Instance.GetEncoding(28605); // ANSI Latin 9, cp28605
				string finalHassRes = "";

				// look for double carriage return
				string prA4 = "\r\n";
				// When splitting on the placeholder plus CRLF finds no match, the text uses bare
				// line feeds.
				if (input.Split("0189300HASHVALUE\r\n").Length == 1)
				{
					prA4 = "\n";
				}

				string PartOneContent = input.Split("0189300HASHVALUE" + prA4)[0];
				string PartTwoContent = input.Split("0189300HASHVALUE" + prA4)[1];

				var PartOneContentLatin = enc.GetBytes(PartOneContent);

				// LDTRow builds the replacement line. Part one is hashed exactly as written, so
				// any later change to text before the placeholder makes the hash stop matching.
				finalHassRes = PartOneContent + (new LDTRow("9300", GetSHA1HashLDT3(PartOneContentLatin.ToArray()), 0).GetLDTRow(true)) + PartTwoContent;

				return !string.IsNullOrEmpty(finalHassRes) ? finalHassRes : input;

			}

			/// <summary>
			/// Returns the digest as lower-case hex with the BitConverter dashes removed, 40
			/// characters for SHA-1.
			/// </summary>
			private string GetSHA1HashLDT3(byte[] bytesToHash)
			{
				using (var sha1 = new System.Security.Cryptography.SHA1Managed())
				{
					return BitConverter.ToString(sha1.ComputeHash(bytesToHash)).Replace("-", "").ToLower();
				}
			}

			/// <summary>
			/// Splits the text at each '0138000' occurrence and fills the placeholder in each chunk
			/// separately.
			/// </summary>
			private string ReplaceLengthPlaceHolders(string input) => string.Concat(Split(input).Select(ReplaceLength));

			/// <summary>
			/// The placeholder receives the chunk's own ISO-8859-1 byte count, five digits wide, so
			/// a 250-byte chunk gets '014810000250'. Placeholder and replacement are equally wide,
			/// so the count that includes the placeholder stays correct.
			/// </summary>
			private string ReplaceLength(string input) => input.Replace("014810000000", "0148100" + Encoding.GetEncoding("iso-8859-1").GetByteCount(input).ToString("00000"));

			/// <summary>
			/// Sums the first three characters of each line as numbers, so lines starting with
			/// '013', '017' and '018' give 48. Lines too short or not starting with digits, such as
			/// the empty piece after a final line break, are skipped.
			/// </summary>
			public int getAllLength(string input)
			{
				var splitStr = input.Split(Environment.NewLine);
				int retVal = 0;

				foreach (string splittedStr in splitStr)
				{
					try
					{
						retVal += int.Parse(splittedStr.Substring(0, 3));
					}
					catch
					{

					}
				}

				return retVal;
			}

			/// <summary>
			/// Yields the text before the first '0138000' and then one chunk starting at each
			/// occurrence. Searching from index 1 keeps a marker at position 0 from producing an
			/// empty first chunk, and empty input yields nothing.
			/// </summary>
			IEnumerable<string> Split(string input)
			{
				if (string.IsNullOrEmpty(input))
				{
					yield break;
				}

				int start = 0;
				for (int loc = input.IndexOf("0138000", 1); loc != -1; loc = input.IndexOf("0138000", loc + 1))
				{
					yield return input.Substring(start, loc - start);
					start = loc;
				}

				yield return input.Substring(start);
			}

			/// <summary>
			/// Fills the chunk and total length placeholders the way ConvertToLDT does, without
			/// collapsing line breaks or adding the hash.
			/// </summary>
			public string replaceEndContent(string input)
			{
				return ReplaceLengthPlaceHolders(input).Replace("017920200000000", "0179202" + getAllLength(input).ToString("00000000"));
			}
		}
	}
}
