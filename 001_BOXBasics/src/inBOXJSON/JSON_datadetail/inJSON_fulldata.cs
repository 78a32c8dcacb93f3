/*
 * Order document stored through MongoDbGenericRepository. IDocument supplies the Id and Version
 * members, while the other properties hold main details, order contents, samples, the orderer, the
 * time zone, protocol entries and an active flag.
 */
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using MongoDbGenericRepository.Models;

namespace BOXBasics.inBOXJSON.JSON_datadetail
{
    public class inJSON_fulldata : IDocument
    {
        public JSON_maindetail full_maindetail { get; set; }
        public List<inJSON_orderContent> full_OrderContents { get; set; }
        public List<JSON_samples> full_samples { get; set; }
        public string full_orderedBy { get; set; }

        public string? full_timezoneStr { get; set; }
        public Guid Id { get; set; }
        public int Version { get; set; }

        public List<JSON_protocol> full_protocoll { get; set; }
        public bool full_isActive { get; set; }
    }
}
