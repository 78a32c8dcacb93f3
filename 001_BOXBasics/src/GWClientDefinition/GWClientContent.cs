/*
 * Keeps one GWClient_fulldata configuration and converts it to and from JSON with Json.NET,
 * returning 200 on success and 500 on failure. SetNewData or LoadJSON must run before
 * SetNewSnglClient, which replaces the client list with one default entry. getFullData returns the
 * held instance itself, so later changes to it show up in getJSON.
 */
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using Newtonsoft.Json;

namespace BOXBasics.GWClientDefinition
{
	public class GWClientContent
	{
		private GWClient_fulldata gwclientDetail;

		public int getJSON(ref string JSONDoc, string Version )
		{
			try
			{
				JSONDoc = JsonConvert.SerializeObject( gwclientDetail );
				return 200;
			}
			catch
			{
				return 500;
			}
		}

		public int LoadJSON(string JSONDoc, string Version)
		{
			if (string.IsNullOrWhiteSpace(JSONDoc)) return 500;

			try
			{
				// A parse exception leaves the previous data unchanged; the JSON text null
				// deserializes to a null object and still returns 200.
				gwclientDetail = JsonConvert.DeserializeObject<GWClient_fulldata>( JSONDoc );
				
				return 200;
			}
			catch
			{
				return 500;
			}
		}

		public bool SetNewData()
		{
			gwclientDetail = new GWClient_fulldata();
			return true;
		}

		public bool SetNewData(GWClient_fulldata gwClientImport)
		{
			gwclientDetail = gwClientImport;

			return true;
		}

		public bool SetNewSnglClient()
		{
			if (gwclientDetail == null)
				return false;

			gwclientDetail.gwClientList = new List<GWClient_snglData>
			{
				new()
			};
			return true;
		}

		public GWClient_fulldata getFullData()
		{
			return gwclientDetail;
		}
	}
}
