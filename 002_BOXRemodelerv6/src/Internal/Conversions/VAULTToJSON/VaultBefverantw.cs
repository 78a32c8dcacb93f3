/*
 * Carries the contact details of one user as a record with validation attributes. Every setter
 * maps null or empty input to an empty string, including the three properties typed string?, so
 * after assignment none of them reads null. Before assignment each backing field is null, and
 * [Required(AllowEmptyStrings = true)] rejects that.
 */
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON;

internal class VaultBefverantw
{
    private string _intUsrKrzl = null!;
    private string _intName = null!;
    private string? _intNachname;
    /// <summary>
    /// These three fields are nullable, and their properties are declared string?, yet the setters
    /// never store null.
    /// </summary>
    private string? _intVorname;
    private string? _intTitel;
    private string _intTel = null!;
    private string _intFax = null!;
    private string _intMail = null!;
    private string _intAnrede = null!;

    /// <summary>
    /// AllowEmptyStrings lets "" pass validation. A null fails validation, and null is only
    /// possible before the first assignment.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string UsrKrzl
    {
        get => _intUsrKrzl;
        set => _intUsrKrzl = string.IsNullOrEmpty(value) ? "" : value;
    }

    [Required(AllowEmptyStrings = true)]
    public string Name
    {
        get => _intName;
        set => _intName = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Nachname
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string? Nachname
    {
        get => _intNachname;
        // Example: Nachname = null stores "", so reading it back gives "" rather than null.
        // Vorname and Titel behave the same way.
        set => _intNachname = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Vorname
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string? Vorname
    {
        get => _intVorname;
        set => _intVorname = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Titel
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string? Titel
    {
        get => _intTitel;
        set => _intTitel = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Telefon
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Tel
    {
        get => _intTel;
        set => _intTel = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Fax
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string FAX
    {
        get => _intFax;
        set => _intFax = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Mail
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Mail
    {
        get => _intMail;
        set => _intMail = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Anrede
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Anrede
    {
        get => _intAnrede;
        set => _intAnrede = string.IsNullOrEmpty(value) ? "" : value;
    }
}
