/*
 * Holds one inJSON_fulldata order and converts it to and from JSON with Json.NET, returning 200 on
 * success and 500 on failure. SetNewData, LoadJSON or setFullData must supply the order first;
 * until then the Set methods return false. SetHeadData, setFullData and getFullData recompute
 * main_uniqueCustID by default, and setUniqueJobID builds main_uniqueJobID from a token list.
 */
using BOXBasics.inBOXJSON.JSON_datadetail;
using Newtonsoft.Json;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.JSONDefinition;

namespace BOXBasics.inBOXJSON
{
    public class inJSONContent
    {
        #region Declarations
        private inJSON_fulldata _jsFull;
        #endregion

        #region public methods
        public int getJSON(ref string jsonDoc, string version)
        {
            try
            {
                jsonDoc = JsonConvert.SerializeObject(_jsFull);
                return 200;
            }
            catch
            {
                return 500;
            }
        }

        public int LoadJSON(string jsonDoc, string version)
        {
            try
            {
                // A parse exception leaves _jsFull as it was and returns 500.
                _jsFull = JsonConvert.DeserializeObject<inJSON_fulldata>(jsonDoc);

                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Starts a fresh, empty order and records TimeZoneInfo.Local.Id, so the machine's time
        /// zone travels with the document.
        /// </summary>
        public bool SetNewData(int? validTill)
        {
            _jsFull = new inJSON_fulldata();
            _jsFull.full_timezoneStr = TimeZoneInfo.Local.Id;
            return true;
        }

        public bool SetHeadData(JSON_maindetail jsonMaindetail, bool setuniqueCust = true)
        {
            if (_jsFull == null) return false;

            _jsFull.full_maindetail = jsonMaindetail;
            // Runs after the head data is stored, because the customer ID is built from
            // main_OriginID and main_customer.
            SetUniqueCustomerId(setuniqueCust);

            return true;
        }

        public bool SetPrbData(List<JSON_samples> jsonSamples)
        {
            if (_jsFull == null) return false;

            _jsFull.full_samples = jsonSamples;
            return true;
        }

        public bool SetContData(List<inJSON_orderContent> jsonContent)
        {
            if (_jsFull == null) return false;

            _jsFull.full_OrderContents = jsonContent;

            return true;
        }

        /// <summary>
        /// Recomputes the customer ID on every call unless told not to, then returns the held
        /// instance itself, which may be null.
        /// </summary>
        public inJSON_fulldata getFullData(bool setuniqueCust = true)
        {
            SetUniqueCustomerId(setuniqueCust);
            return _jsFull;
        }

        public bool setFullData(inJSON_fulldata jFulldata, bool setuniqueCust = true)
        {
            try
            {
                    _jsFull = jFulldata;
                SetUniqueCustomerId(setuniqueCust);
            }
            catch
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// A missing order or missing main details raises a NullReferenceException, which is caught
        /// and reported as false.
        /// </summary>
        public bool setLabSubID(string subLabId)
        {
            try
            {
                _jsFull.full_maindetail.main_OriginSubID = subLabId;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Does nothing when disabled or when there are no main details. Example: main_OriginID
        /// "L1", cust_ID "123" and cust_statID "7" give "L1_123_7"; without a customer the result
        /// is just "L1".
        /// </summary>
        private void SetUniqueCustomerId(bool setuniqueCust)
        {
            if (!setuniqueCust || _jsFull?.full_maindetail == null) return;
            
            if (_jsFull.full_maindetail.main_customer == null)
                _jsFull.full_maindetail.main_uniqueCustID = _jsFull.full_maindetail.main_OriginID;
            else
                _jsFull.full_maindetail.main_uniqueCustID = _jsFull.full_maindetail.main_OriginID + "_" +
                                                            _jsFull.full_maindetail.main_customer.cust_ID + "_" +
                                                            _jsFull.full_maindetail.main_customer.cust_statID;
        }

        /// <summary>
        /// Requires loaded main details, and these accesses lie outside the try, so missing data
        /// throws. A null list copies main_AuftragsID. Otherwise tokens are joined in order:
        /// #AuftragsID, #aufDate (as yyyyMMdd) and #customerID insert values, other # tokens add
        /// nothing, and plain tokens add their text without the first character. Example:
        /// ["#AuftragsID", "x-", "#customerID"] with "A42" and "9" gives "A42-9".
        /// </summary>
        public void setUniqueJobID(List<string> content)
        {
            if (content == null)
                _jsFull.full_maindetail.main_uniqueJobID = _jsFull.full_maindetail.main_AuftragsID;
            else
            {
                var uniqueJobId = "";

                foreach (var sngl in content)
                {
                    try
                    {
                        if (sngl.StartsWith("#"))
                        {
                            switch (sngl)
                            {
                                case "#AuftragsID":
                                    uniqueJobId = uniqueJobId + _jsFull.full_maindetail.main_AuftragsID;
                                    break;
                                case "#aufDate":
                                    uniqueJobId = uniqueJobId + _jsFull.full_maindetail.main_aufDate.Value.ToString("yyyyMMdd");
                                    break;
                                case "#customerID":
                                    // ReSharper disable once PossibleNullReferenceException
                                    uniqueJobId = uniqueJobId + _jsFull.full_maindetail.main_customer.cust_ID;
                                    break;
                            }
                        }
                        else
                        {
                            // The first character is dropped, so a one-character token adds
                            // nothing.
                            uniqueJobId = uniqueJobId + sngl.Substring(1);
                        }
                    }
                    catch
                    {
                        // A failing token is appended as written: a null main_aufDate adds the
                        // literal "#aufDate", a null customer adds "#customerID", and an empty
                        // plain token adds nothing.
                        uniqueJobId = uniqueJobId + sngl;
                    }
                }
                _jsFull.full_maindetail.main_uniqueJobID = uniqueJobId;
            }
        }
        #endregion
    }
}
