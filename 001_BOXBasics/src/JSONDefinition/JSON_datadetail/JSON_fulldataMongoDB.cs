using System;
using MongoDbGenericRepository.Models;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public partial class JSON_fulldata : IDocument
    {
        /// <summary>
        /// Central id for all labreport-information for this laboratory
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Systemfield only used for MongoDB
        /// </summary>
        public int Version { get; set; }
    }
}
