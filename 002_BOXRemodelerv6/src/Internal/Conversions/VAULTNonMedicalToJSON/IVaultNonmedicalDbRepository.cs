/*
 * Read side of the VAULT database used by the non-medical conversion: head, sample and content
 * rows, each looked up by order ID and sample ID.
 */
namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// Lesen der VAULT-Datenbank fuer den VaultNonmedicalToJsonConverter
    /// </summary>
    internal interface IVaultNonmedicalDbRepository
    {
        IEnumerable<VaultNonmedicalHeadData> GetHeadDatas(string auftragsId, string prbId, string usrkrzl);
        IEnumerable<VaultNonmedicalPrbData> GetPrbDatas(string auftragsId, string prbId);
        IEnumerable<VaultNonmedicalContentData> GetContentDatas(string auftragsId, string prbId);
    }
}
