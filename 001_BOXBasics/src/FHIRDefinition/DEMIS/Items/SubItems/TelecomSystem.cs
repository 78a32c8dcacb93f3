/*
 * Enumerates FHIR ContactPoint system and use codes; member names are the lowercase FHIR code
 * values.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    // FHIR ContactPoint.system
    public enum TelecomSystem
    {
        phone,
        fax,
        email,
        pager,
        url,
        sms,
        other
    }

    // FHIR ContactPoint.use
    public enum TelecomIntentedUse
    {
        home,
        work,
        temp,
        old,
        mobile
    }
}
