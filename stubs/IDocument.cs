// Stand-in for MongoDbGenericRepository.Models.IDocument (package MongoDbGenericRepository,
// not served here): the document id and version that JSON_fulldata and inJSON_fulldata carry.
namespace MongoDbGenericRepository.Models
{
    public interface IDocument
    {
        Guid Id { get; set; }
        int Version { get; set; }
    }
}
