/*
 * Maps a function name from a link scheme to a new IUserFunction instance on every call. Because
 * no instance is reused, the per-call fields kept by SetCase and the AddBase subclasses never
 * carry over between rows or paths. The LdtToJson converter calls it once for each target path of
 * each matched row.
 */
using BOXRemodelerv6.Internal.Conversions.LdtToJson;
using BOXRemodelerv6.Internal.Conversions.PDFToJson;
using BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson
{
    internal static class UserFunctionsFactory
    {
        /// <summary>
        /// Matching is exact and case-sensitive. Any unlisted name, including prefixed ones such as
        /// "CHECKLAST^1" and null, yields DefaultFunction.
        /// </summary>
        internal static IUserFunction GetFunction(string functDet)
        {
            switch (functDet)
            {
                case "ChkDecSep":
                    return new ChkDecSep();
                case "ChgRemDecSep":
                    return new ChgRemDecSep();
                case "ChkDringlichkeit":
                    return new ChkDringlichkeit();
                case "ReOrderDate":
                    return new ReOrderDate();
                case "TryParseDateExact":
                    return new TryParseDateExact();
                case "TryParseDateExact2":
                    return new TryParseDateExact2();
                case "TryParseDateExact3":
                    return new TryParseDateExact3();
                case "ReOrderTime":
                    return new ReOrderTime();
                case "ChkJoker":
                    return new ChkJoker();
                case "ChkJokerTime":
                    return new ChkJokerTime();
                // The LDT3 variants differ only in the constructor flag, which selects the other
                // code table.
                case "ChkBefArt":
                    return new ChkBefArt(false);
                case "ChkBefArtLDT3":
                    return new ChkBefArt(true);
                case "ChkAbrArt":
                    return new ChkAbrArt(false);
                case "ChkAbrArtLDT3":
                    return new ChkAbrArt(true);
                case "ChkBefStatusLDT3":
                    return new ChkBefStatusLdt3();
                case "TranslateAmount":
                    return new TranslateAmount();
                // Each Set name passes a fixed category text to ConstantText. The matching IF
                // names below pass the same texts to ConstantIf.
                case "SetMicrobiology":
                    return new ConstantText("Microbiology");
                case "SetClinicalLaboratory":
                    return new ConstantText("ClinicalLaboratory");
                case "SetNonMedical":
                    return new ConstantText("NonMedical");
                case "SetPathology":
                    return new ConstantText("Pathology");
                case "SetHygiene":
                    return new ConstantText("Hygiene");
                case "SetCytology":
                    return new ConstantText("Cytology");
                case "SetMicrobiologyIF":
                    return new ConstantIf("Microbiology");
                
                case "SetClinicalLaboratoryIF":
                    return new ConstantIf("ClinicalLaboratory");
                case "SetNonMedicalIF":
                    return new ConstantIf("NonMedical");
                case "SetPathologyIF":
                    return new ConstantIf("Pathology");
                case "SetHygieneIF":
                    return new ConstantIf("Hygiene");
                case "SetCytologyIF":
                    return new ConstantIf("Cytology");
                // SPLIT and SPLITOREMPTY construct Split with false and true respectively.
                case "SPLIT":
                    return new Split(false);
                case "SPLITOREMPTY":
                    return new Split(true);
                case "IGNORE":
                    return new Ignore();
                case "SETIF":
                    return new SetIf();
                // Only GetMultipleJsonContent reads the SetCase properties through its type check.
                // In GetJsonContent only the returned input, which is unchanged, is stored.
                case "SETCASE":
                    return new SetCase();
                case "SPLITENTER":
                    return new SplitEnter();
                // ADDPRE and ADDPOST return the content unchanged from Execute and keep the path,
                // delimiter and text for a later ChangeState call.
                case "ADDPRE":
                    return new AddPre();
                case "ADDPOST":
                    return new AddPost();
                case "REGEXREPLACE":
                    return new RegexReplace();
                // Reached for names with parameters or prefixes as well; such a name then only
                // passes the content through.
                default:
                    return new DefaultFunction();
            }
        }
    }
}
