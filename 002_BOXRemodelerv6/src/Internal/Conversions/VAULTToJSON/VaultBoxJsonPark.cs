/*
 * Plain record of a long ID, four strings and a DateTime. Three of the string setters map null or
 * empty input to "", while BefJSON stores whatever it is given.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON;

internal class VaultBoxJsonPark
{
    private long _intId;
    private string _intAuftragsId = null!;
    private string _intPrbId = null!;
    private string _intBefState = null!;
    private string _intBefJson = null!;
    /// <summary>
    /// Holds DateTime.MinValue, the default, until InpDT is set.
    /// </summary>
    private DateTime _intInpDt;

    public long ID
    {
        get => _intId;
        set => _intId = value;
    }

    [Required(AllowEmptyStrings = true)]
    public string AuftragsID
    {
        get => _intAuftragsId;
        set => _intAuftragsId = string.IsNullOrEmpty(value) ? "" : value;
    }

    [Required(AllowEmptyStrings = true)]
    public string PrbID
    {
        get => _intPrbId;
        set => _intPrbId = string.IsNullOrEmpty(value) ? "" : value;
    }

    [Required(AllowEmptyStrings = true)]
    public string BefState
    {
        get => _intBefState;
        set => _intBefState = string.IsNullOrEmpty(value) ? "" : value;
    }

    [Required(AllowEmptyStrings = true)]
    public string BefJSON
    {
        get => _intBefJson;
        // Unlike the other string setters, this one lets null through, so
        // [Required(AllowEmptyStrings = true)] rejects BefJSON when it is set to null.
        set => _intBefJson = value;
    }

    public DateTime InpDT
    {
        get => _intInpDt;
        set => _intInpDt = value;
    }
}
