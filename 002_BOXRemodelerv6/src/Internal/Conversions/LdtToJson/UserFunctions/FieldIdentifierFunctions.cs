/*
 * Implements the history checks that GetMultipleJsonContent uses for the CHECKLAST, CHECKNOTLAST
 * and IFFIPASSED function prefixes, reading the list of level-prefixed field ids seen so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal static class FieldIdentifierFunctions
    {
        public static string GetPathIfPassedFi(string oldPath, string newPath, string jFunction, List<string> editedObjects)
        {
            var fi = string.Empty;
            try
            {
                // "IFFIPASSED^8137|*_7364" becomes the pattern "8137.*_7364", which is anchored
                // below. A name without a '^' part throws and is caught here, which leaves fi
                // empty, so the old path is kept.
                fi = jFunction.Split("^")[1].Replace("|", "").Replace("*", ".*");
            }
            catch
            {
                // ignore
            }

            foreach (var editedObject in editedObjects)
            {
                if (editedObject.Length > 0 && fi.Length > 0 && Regex.IsMatch(editedObject, "^" + fi + "$"))
                {
                    return newPath;
                }
            }

            return oldPath;
        }

        public static bool PassedFi(string jFunction, string fieldIdentifier, List<string> editedObjects)
        {
            var passed = false;
            var lastCount = 0;
            try
            {
                // A missing or non-numeric count stays 0, so only the newest entry is checked.
                lastCount = int.Parse(jFunction.Split("^")[1]);
            }
            catch
            {
                // ignore
            }

            // Scans backwards over lastCount+1 entries; a count of 2 with five entries checks
            // indexes 4, 3 and 2.
            for (var j = editedObjects.Count - 1; j >= Math.Max(0, editedObjects.Count - 1 - lastCount); j--)
            {
                if (fieldIdentifier == editedObjects[j])
                {
                    passed = true;
                    break;
                }
            }

            return passed;
        }
    }
}
