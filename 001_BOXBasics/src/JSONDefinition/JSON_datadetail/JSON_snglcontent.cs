/*
 * Holds one parameter's content: its codes and names, status, sample number and index, result in
 * several forms, texts, interpretation, reference range, method, unit, accounting entries, origin
 * and an image string. Each public scont_ property reads and writes the matching private snglcont_
 * field directly, with no validation, conversion or computed values, so the object carries only
 * what it is given. Reference-typed members start as null, the bool as false and the enum at its
 * default until assigned. The origin member links to JSON_snglcontOrigin, which can itself nest
 * further origins.
 */
using System.Collections.Generic;
using static BOXBasics.JSONDefinition.JSON_enums;
using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{

    public class JSON_snglcontent
    {
        private string snglcont_krzl;
        private string snglcont_krzl8410;
        private string snglcont_krzl8434;
        private string snglcont_name;
        private string snglcont_clrName;
        /// <summary>
        /// Typed as the parameterStatus enum rather than text, so callers work with enum members
        /// instead of strings.
        /// </summary>
        private parameterStatus snglcont_status;
        private string snglcont_prbnr;
        private string snglcont_prbindx;
        /// <summary>
        /// The result is held in several string forms side by side; none is derived from another
        /// here, so each must be filled separately.
        /// </summary>
        private string snglcont_result;
        private string snglcont_resultClr;
        private string snglcont_resultLong;
        private string snglcont_text;
        private string snglcont_text2;
        private string snglcont_indexText;
        private string snglcont_interpretation;
        private string snglcont_usInterpret;
        private string snglcont_errorText;
        private string snglcont_reftypshort;
        private string snglcont_reftyp;
        /// <summary>
        /// Low and high reference bounds are strings, not numbers, so nothing here compares a
        /// result against them or checks that low is below high.
        /// </summary>
        private string snglcont_reflow;
        private string snglcont_refhigh;
        private string snglcont_reftext;
        private string snglcont_reftext2;
        private string snglcont_reftextOriginal;
        private string snglcont_methshort;
        private string snglcont_meth;
        /// <summary>
        /// The LOINC code is kept as plain text with no format check.
        /// </summary>
        private string snglcont_LOINC;
        private string snglcont_acctyp;
        private string snglcont_unit;
        private string snglcont_resistancemethods;

        /// <summary>
        /// A plain bool, so it reads false unless set; it is stored on its own and not computed
        /// from result or reference values.
        /// </summary>
        private bool snglcont_isPatho;
        private string snglcont_LDTPatho;
        /// <summary>
        /// The getter returns the stored list itself, so changes made through it alter this object;
        /// it is null until a list is assigned.
        /// </summary>
        private List<JSON_accounting> snglcont_accounting;
        private JSON_snglcontOrigin snglcont_origin;
        private string snglcont_Image;
        /// <summary>
        /// Nullable, so null means no sub-id was given.
        /// </summary>
        private Guid? snglcont_originSubId;
        
        public string scont_krzl { get => snglcont_krzl; set => snglcont_krzl = value; }
        public string scont_krzl8410 { get => snglcont_krzl8410; set => snglcont_krzl8410 = value; }
        public string scont_krzl8434 { get => snglcont_krzl8434; set => snglcont_krzl8434 = value; }
        public string scont_name { get => snglcont_name; set => snglcont_name = value; }
        public string scont_clrName { get => snglcont_clrName; set => snglcont_clrName = value; }
        public parameterStatus scont_status { get => snglcont_status; set => snglcont_status = value; }
        public string scont_prbnr { get => snglcont_prbnr; set => snglcont_prbnr = value; }
        public string scont_prbindx { get => snglcont_prbindx; set => snglcont_prbindx = value; }
        public string scont_result { get => snglcont_result; set => snglcont_result = value; }
        public string scont_resultClr { get => snglcont_resultClr; set => snglcont_resultClr = value; }
        public string scont_resultLong { get => snglcont_resultLong; set => snglcont_resultLong = value; }
        public string scont_text { get => snglcont_text; set => snglcont_text = value; }
        public string scont_text2 { get => snglcont_text2; set => snglcont_text2 = value; }
        public string scont_indexText { get => snglcont_indexText; set => snglcont_indexText = value; }
        public string scont_interpretation { get => snglcont_interpretation; set => snglcont_interpretation = value; }
        public string scont_usInterpret { get => snglcont_usInterpret; set => snglcont_usInterpret = value; }
        public string scont_errorText { get => snglcont_errorText; set => snglcont_errorText = value; }
        public string scont_reftypshort { get => snglcont_reftypshort; set => snglcont_reftypshort = value; }
        public string scont_reftyp { get => snglcont_reftyp; set => snglcont_reftyp = value; }
        public string scont_reflow { get => snglcont_reflow; set => snglcont_reflow = value; }
        public string scont_refhigh { get => snglcont_refhigh; set => snglcont_refhigh = value; }
        public string scont_reftext { get => snglcont_reftext; set => snglcont_reftext = value; }
        public string scont_reftext2 { get => snglcont_reftext2; set => snglcont_reftext2 = value; }
        public string scont_reftextOriginal { get => snglcont_reftextOriginal; set => snglcont_reftextOriginal = value; }
        public string scont_methshort { get => snglcont_methshort; set => snglcont_methshort = value; }
        public string scont_meth { get => snglcont_meth; set => snglcont_meth = value; }
        /// <summary>
        /// The property order differs from the field order, with resistancemethods placed before
        /// LOINC; each property still maps to its own field.
        /// </summary>
        public string scont_resistancemethods { get => snglcont_resistancemethods; set => snglcont_resistancemethods = value; }
        public string scont_LOINC { get => snglcont_LOINC; set => snglcont_LOINC = value; }
        public string scont_unit { get => snglcont_unit; set => snglcont_unit = value; }
        public string scont_acctyp { get => snglcont_acctyp; set => snglcont_acctyp = value; }
        public bool scont_isPatho { get => snglcont_isPatho; set => snglcont_isPatho = value; }
        public string scont_LDTPatho { get => snglcont_LDTPatho; set => snglcont_LDTPatho = value; }
        public List<JSON_accounting> scont_accounting { get => snglcont_accounting; set => snglcont_accounting = value; }
        public JSON_snglcontOrigin scont_origin { get => snglcont_origin; set => snglcont_origin = value; }
        public string scont_Image { get => snglcont_Image; set => snglcont_Image = value; }
        public Guid? scont_originSubId { get => snglcont_originSubId; set => snglcont_originSubId = value; }
    }
}
