/*
 * Keeps a named running count that starts at 1 and yields either its escaped number or an
 * @@-wrapped placeholder of its name, which UnmaskName strips back to the bare name.
 */
namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7
{
	internal class Counter
	{
		private int _value = 0;

		internal string Name { get; init; }

		internal string MaskedName
		{
			get
			{
				return $"@@{Name}@@";
			}
		}

		internal string Value
		{
			get
			{
				// A count still at 0 reads as "1", so one Set on a fresh counter also gives "1",
				// and a second Set gives "2".
				if (_value < 1) _value = 1;
				return _value.ToString();
			}
		}

		internal Counter Set()
		{
			_value++;
			return this;
		}

		internal Counter Reset()
		{
			_value = 1;
			return this;
		}

		internal string ReplaceOrMask(bool hasSplitStrings)
		{
			return hasSplitStrings ? MaskedName : HelperFunctions.ReplaceCrlf(Value);
		}

		internal static string UnmaskName(string maskedName)
		{
			if (maskedName.StartsWith("@@") && maskedName.EndsWith("@@"))
				return maskedName[2..^2];
			else return maskedName;
		}
	}
}
