/*
 * Execute records a target path, slot count and position from functParam path^count^pos, plus the
 * input as new content; ChangeState, called afterwards, places that content into the
 * pipe-separated list read from the path.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("SPLIT_ENTER")]
class SplitEnter : IStateFunction
{
    private string _path;
    private string _count;
    private string _pos;
    private string _newContent;

    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        try
        {
            string[] param = functParam.Split("^");
            if (param.Length == 3)
            {
                _path = param[0];
                _count = param[1];
                _pos = param[2];

                _newContent = input;
            }
        }
        catch{}

        return input;
    }

    public string ChangeState(Func<string, Object> getContentCallback)
    {
        // An empty count means one slot, and a count not above the position is raised, so count 1
        // with position 2 becomes 3 slots.
        int cnt = _count == "" ? 1 : int.Parse(_count);
        int pos = int.Parse(_pos);
        if (cnt <= pos)
        {
            cnt = pos + 1;
        }

        Object value = getContentCallback(_path);
        string[] vals;
        // Without existing content the slots start as null, which Join writes as empty, so count 3
        // with position 1 gives |content|.
        if (value is null || ((string)value).Equals(""))
        {
            vals = new string[cnt];
        }
        else
        {
            vals = ((string)value).Split("|");
        }
        if (cnt > vals.Length)
        {
            vals = vals.Concat(Enumerable.Repeat(string.Empty, cnt - vals.Length)).ToArray();
        }

        vals[pos] = _newContent;
        return string.Join("|", vals);
    }
}
