/*
 * Builds a plain-text antibiogram table. Pathogens come from the full data, optionally only those
 * whose sample ID matches the single content's sample number. They are numbered from 1 and become
 * columns, and the antibiotics named in any of them become rows. GetTable fills each cell from a
 * scheme string in which $MHK and $RES are replaced and "~" splits the cell into several lines. It
 * then wraps the columns into blocks that fit the maximum line width, each block with its own
 * header row. GetLegend pairs the same two-digit column numbers with pathogen names.
 */
using BOXBasics.JSONDefinition.JSON_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions;

internal class Antibiogram
{

    /// <summary>
    /// One pathogen's column: its two-digit number, used as the header, and one entry for each
    /// antibiotic in row order.
    /// </summary>
    private class PathogenTableColumn
    {
        internal string PathogenNumber { get; init; }
        internal IEnumerable<AntibioPathoEntry> Entries { get; init; }

        /// <summary>
        /// Widest of the header and every entry line; for example, header "03" with a longest cell
        /// line of 5 characters gives 5.
        /// </summary>
        internal int Width => Math.Max(PathogenNumber.Length, Entries.Max(a => a.Width));
    }

    private class AntibioPathoEntry
    {
        internal string AntibioName { get; set; } = string.Empty;
        private string Value { get; set; } = string.Empty;
        private string Mhk { get; set; } = string.Empty;
        private string CellScheme { get; set; } = string.Empty;
        private List<string> Lines { get; set; }

        /// <summary>
        /// Substitutes the MIC and resistance values into the scheme, splits it on "~" and drops
        /// blank parts, so a missing value removes its line. For example, scheme "$MHK~$RES" with
        /// "0.5" and "S" gives the lines "0.5" and "S". A null scheme falls back to "$RES" alone.
        /// </summary>
        internal AntibioPathoEntry(string antibioName, string cellScheme, string? mhk, string? resistance)
        {
            AntibioName = antibioName;
            CellScheme = cellScheme;
            Mhk = mhk ?? "";
            Value = resistance ?? "";
            Lines = (CellScheme ?? "$RES")
                .Replace("$MHK", Mhk)
                .Replace("$RES", Value)
                .Split("~")
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToList();
        }

        /// <summary>
        /// Empty entry with no lines, used as padding when a column has no entry for an antibiotic.
        /// </summary>
        internal AntibioPathoEntry()
        {
            Lines = new List<string>();
        }

        internal int Width
        {
            get
            {
                if (Lines.Any()) return Lines.Select(l => l.Length).Max();
                return 0;
            }
        }


        /// <summary>
        /// At least 1, so a row with only empty cells still prints its antibiotic name once.
        /// </summary>
        internal int LinesCount => Lines.Count < 1 ? 1 : Lines.Count;

        /// <summary>
        /// An index past this entry's lines returns empty text, so shorter cells pad out a row made
        /// taller by a neighbour.
        /// </summary>
        internal string LineAt(int index)
        {
            if (index < Lines.Count) return Lines[index];
            return string.Empty;
        }
    }
    private readonly IEnumerable<string> _jAntibioticsNames;

    /// <summary>
    /// Keyed by 1-based position in the filtered pathogen list; these keys are the column headers
    /// and legend numbers.
    /// </summary>
    private readonly Dictionary<int, JSON_pathogens> _jPathogens = new Dictionary<int, JSON_pathogens>();
    /// <summary>
    /// Character budget for one table line, which decides how many pathogen columns go in each
    /// block.
    /// </summary>
    private readonly int _maxLineWidth;

    internal Antibiogram(JSON_fulldata jFull, JSON_snglcontent? jSingleCont, int maxLineWidth = 60)
    {

        {
            var tmp = jFull.full_pathogens?.ToList() ?? new List<JSON_pathogens>();
            if (jSingleCont != null)
                tmp = tmp.Where(p => p.patho_sampleID == jSingleCont.scont_prbnr).ToList();
            _jPathogens = tmp.ToDictionary(x => tmp.IndexOf(x) + 1, x => x);
            // Distinct antibiotic names across all pathogens, in first-seen order; this is the row
            // order of every block.
            _jAntibioticsNames = _jPathogens.Values
                .SelectMany(p => p.patho_antibiotics?.Select(a => a.antibio_name) ??
                                 new List<string>())
                .Distinct()
                .ToList();
        }
        _maxLineWidth = maxLineWidth;
    }

    /// <summary>
    /// Keys are formatted with two digits, so pathogen 3 becomes "03", matching the column header.
    /// </summary>
    internal Dictionary<string, string> GetPathogensLegendEntries() => new Dictionary<string, string>(
        _jPathogens.Select(kvp => new KeyValuePair<string, string>(kvp.Key.ToString("00"), kvp.Value.patho_name)));

    internal List<string> GetLegend() => GetPathogensLegendEntries().Select(kvp => kvp.Key + ".   " + kvp.Value).ToList();

    /// <summary>
    /// Lazily yields the table line by line; it yields nothing when there are no antibiotics or no
    /// pathogens.
    /// </summary>
    internal IEnumerable<string> GetTable(string cellScheme, bool withPipe, bool withSepLine)
    {
        var separator = withPipe ? "|" : " ";
        var lineSeparator = withSepLine ? '-' : ' ';

        if (!_jAntibioticsNames.Any())
        {
            yield break;
        }

        if (!_jPathogens.Any())
        {
            yield break;
        }

        //left column
        var leftColumn = _jAntibioticsNames;
        var leftColumnWidth = leftColumn.Select(l => l.Length).Max();

        var columns = _jPathogens.Select(kvpPathogen =>
        {
            var antibioPathogenEntries = _jAntibioticsNames.Select(name =>
                new AntibioPathoEntry(name, cellScheme, kvpPathogen.Value.patho_antibiotics?.FirstOrDefault(p => p.antibio_name == name)?.antibio_MHK,
                    kvpPathogen.Value.patho_antibiotics?.FirstOrDefault(p => p.antibio_name == name)?.antibio_resistance)).ToList();

            return new PathogenTableColumn
            {
                PathogenNumber = kvpPathogen.Key.ToString("00"),
                Entries = antibioPathogenEntries
            };
        }).ToList();

        // Each pass prints one block and then removes its columns, so the loop ends once every
        // column has been printed.
        while (columns.Any())
        {
            //take as many columns as fit in a line
            var contentMaxColumnWidth = 0;
            var cols = 0;
            // Counts each column at the widest width seen so far plus one separator. With a max of
            // 60 and a left width of 19, 40 characters remain; at width 9, four columns need
            // (9+1)*4=40 and fit, while a fifth does not.
            var columnsToPrint = columns.TakeWhile(col =>
            {
                cols++;
                contentMaxColumnWidth = Math.Max(contentMaxColumnWidth, col.Width);
                return (contentMaxColumnWidth + 1) * (cols) <=
                       _maxLineWidth - (1 + leftColumnWidth);
            }).ToList();
            if (!columnsToPrint.Any())
            {
                columnsToPrint = columns.Take(1).ToList(); //there might be pathologies with a content width bigger
                //than total line, we then are not able to ration, so we print everything in single line anyway
            }
            // Recomputed so every column in this block is padded to one shared width.
            contentMaxColumnWidth = columnsToPrint.Max(c => c.Width);

            //print title
            var title = "Antibiotikum".PadRight(leftColumnWidth) + separator
                        + string.Join(separator, columnsToPrint.Select(c => c.PathogenNumber.PadRight(contentMaxColumnWidth)))
                        + separator;
            yield return title;
            //print Separator row
            var totalLineWidth = title.Length;
            // Matches the header length. It is built from spaces when separator lines are off, but
            // it is only yielded when they are on.
            string sepLine = new string(Enumerable.Repeat(lineSeparator, totalLineWidth).ToArray());
            if (withSepLine)
            {
                yield return sepLine;
            }

            //print rows
            foreach (var antibio in _jAntibioticsNames)
            {
                var entries = columnsToPrint.Select(x =>
                    x.Entries.FirstOrDefault(e => e.AntibioName == antibio) ??
                    new AntibioPathoEntry()).ToList();

                // A row takes as many physical lines as its tallest cell.
                var linesCount = entries.Select(e => e.LinesCount).Max();
                for (var i = 0; i < linesCount; i++)
                {
                    // The antibiotic name appears only on the first physical line; the lines after
                    // it keep the left column blank.
                    var line = i == 0 ? antibio.PadRight(leftColumnWidth) : "".PadRight(leftColumnWidth);
                    line += separator;
                    foreach (var entry in entries)
                    {
                        line += entry.LineAt(i).PadRight(contentMaxColumnWidth) + separator;
                    }

                    yield return line;
                }

                if (withSepLine)
                {
                    yield return sepLine;
                }
            }

            columns.RemoveRange(0, columnsToPrint.Count());
        }
    }
}
