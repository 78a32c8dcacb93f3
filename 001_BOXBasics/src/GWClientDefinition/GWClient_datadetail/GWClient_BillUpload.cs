/*
 * Mutable settings for bill upload: file name scheme, local and archive folders, a delete flag, a
 * target role and message texts; all default to null or false.
 */
namespace BOXBasics.GWClientDefinition.GWClient_datadetail
{
    public class GWClient_BillUpload
    {
        public string? FilenameScheme { get; set; }
        public string? LocalBillsFolder { get; set; }
        public string? ArchiveFolder { get; set; }
        public bool DeleteAfterUpload { get; set; }
        public string? ToRoleId { get; set; }
        public string? MessageSubject { get; set; }
        public string? MessageBody { get; set; }

    }
}
