/*
 * Holds one accounting position as a settable record with DataAnnotations attributes for
 * validation. Every string setter turns null or empty input into an empty string, so an assigned
 * property never reads null, and [Required(AllowEmptyStrings = true)] accepts it. A property that
 * was never assigned still holds the null its backing field starts with, and it fails that check.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON;

internal class VaultAccounting
{
    /// <summary>
    /// Each backing field starts as null, with null! silencing the nullable warning. The matching
    /// setter is the only place it gets a non-null value.
    /// </summary>
    private string _intAuftragsId = null!;
    private string _intPosKrzl = null!;
    private string _intUsEbene = null!;
    private string _intUsVersion = null!;
    private string _intBezeichnung = null!;
    private string _intPositionsTyp = null!;
    private string _intEbmKapitel = null!;
    private string _intZifferId = null!;
    private string _intZifferStr = null!;
    private string _intZifferPreis = null!;

    /// <summary>
    /// The type is nullable, so [Required] rejects an instance whose id was never set or was set to
    /// null.
    /// </summary>
    [Required]
    public int? id { get; set; }

    /// <summary>
    /// Auftrags Key
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string AuftragsID
    {
        get => _intAuftragsId;
        // Example: assigning null or "" stores "", and assigning "A1" stores "A1". Every other
        // string property below follows the same rule.
        set => _intAuftragsId = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Position Index, ab 60.000 CustIndizes
    /// </summary>
    public int? PosIndex { get; set; }

    /// <summary>
    /// Service Krzl
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string PosKrzl
    {
        get => _intPosKrzl;
        set => _intPosKrzl = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// LAS Ebene
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string USEbene
    {
        get => _intUsEbene;
        set => _intUsEbene = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// LAS Version
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string USVersion
    {
        get => _intUsVersion;
        set => _intUsVersion = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Service Bezeichnung
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Bezeichnung
    {
        get => _intBezeichnung;
        set => _intBezeichnung = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Position Typ Nummer
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string PositionsTyp
    {
        get => _intPositionsTyp;
        set => _intPositionsTyp = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Service EBM Kapitel
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string EBMKapitel
    {
        get => _intEbmKapitel;
        set => _intEbmKapitel = string.IsNullOrEmpty(value) ? "" : value;
    }

    [Required(AllowEmptyStrings = true)]
    public string ZifferID
    {
        get => _intZifferId;
        set => _intZifferId = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Ziffer Menge
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string ZifferStr
    {
        get => _intZifferStr;
        set => _intZifferStr = string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Ziffer Preis
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string ZifferPreis
    {
        get => _intZifferPreis;
        // ZifferPreis, like ZifferStr, is kept as a string, so no number in it is parsed or
        // range-checked here.
        set => _intZifferPreis = string.IsNullOrEmpty(value) ? "" : value;
    }
}
