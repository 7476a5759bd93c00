/*
 * Client for the college web service. Each request method builds a URL under RestUrl, sends one
 * GET or JSON POST through the shared HttpClient, and returns the reply as models or text. RestUrl
 * is one of three base addresses, each overridable by an environment variable. It is picked from
 * MyUtils.College when the object is built and can be changed later with SetService. Most calls
 * take the user's identity from MyUtils (LoginId or Regno), so those must be set first. Every
 * request method checks Xamarin.Essentials connectivity first; without internet access it returns
 * an empty list, an empty string, a default object or the device clock instead.
 */
using Ixmenia.Shared;
using DorriTia.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace DorriTia.Services
{
    //Main Data Store Class
    public class DataStore
    {
        /// <summary>
        /// One HttpClient per DataStore, created in the constructor and reused by every request on
        /// this instance.
        /// </summary>
        HttpClient client;

        //Live
        public string RestUrl = "https://medical.college.example";

        /// <summary>
        /// Base addresses for the three colleges; a set environment variable replaces the built-in
        /// address. Field initializers run before the constructor body, so these are ready when it
        /// reads them.
        /// </summary>
        public readonly string RestUrl1 = Environment.GetEnvironmentVariable("DORRITIA_MEDICAL_URL") ?? "https://medical.college.example";
        public readonly string RestUrl2 = Environment.GetEnvironmentVariable("DORRITIA_NURSING_URL") ?? "https://nursing.college.example";
        public readonly string RestUrl3 = Environment.GetEnvironmentVariable("DORRITIA_TEACHING_URL") ?? "https://teaching.college.example";

        /// <summary>
        /// Method for dynamic url bind based on admin selection
        /// </summary>
        public void SetService(string college)
        {
            // The checks are independent, but the values differ, so at most one of them assigns.
            // An unrecognised value, null included, leaves RestUrl unchanged. For example,
            // SetService("NURSING") points every later call on this instance at RestUrl2.
            if (college == "MEDICAL")
            {
                RestUrl = RestUrl1;
            }
            if (college == "NURSING")
            {
                RestUrl = RestUrl2;
            }
            if (college == "BED")
            {
                RestUrl = RestUrl3;
            }
        }
        /// <summary>
        /// Reads MyUtils.College only once. If it matches none of the three values, RestUrl keeps
        /// its field initializer, which equals RestUrl1's built-in default.
        /// </summary>
        public DataStore()
        {
            if (MyUtils.College == "MEDICAL")
            {
                RestUrl = RestUrl1;
            }
            if (MyUtils.College == "NURSING")
            {
                RestUrl = RestUrl2;
            }
            if (MyUtils.College == "BED")
            {
                RestUrl = RestUrl3;
            }
            // SetService can later change RestUrl without touching this client, because each
            // request passes a full absolute Uri.
            client = new HttpClient(new HttpClientHandler());
        }

        //Student Login
        public async Task<LoginInfo> Login(LoginInfo info)
        {
            // Posts the credentials as JSON. Offline or on a non-success status it returns a new
            // LoginInfo with Id 0 and null strings; those defaults are what tell failure apart
            // from success.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/Login/"));
                var json = JsonConvert.SerializeObject(info);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    // The reply becomes a new object rather than updating the one passed in;
                    // fields the server omits stay at their defaults.
                    return JsonConvert.DeserializeObject<LoginInfo>(await response.Content.ReadAsStringAsync());
                }
            }
            return new LoginInfo();
        }

        //Reset Password
        public async Task<string> ResetPass(string loginId)
        {
            // loginId goes into the query as given. Offline and on a non-success status the result
            // is "", the same as an empty reply body.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/ResetPass?id=" + loginId));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        //Apply NOC
        public async Task<string> Applynoc()
        {
            // Calls applynoc with MyUtils.LoginId sent as regno. It returns the body on success
            // and "" otherwise.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                var uri = new Uri(string.Format($"{RestUrl}/student/applynoc?regno=" + MyUtils.LoginId));
                HttpResponseMessage response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        //GET LECTURE SLOTS
        public async Task<IEnumerable<LecturePlans>> GetLecturePlans()
        {
            // Filters by MyUtils.Courseid. GetStringAsync throws HttpRequestException on a
            // non-success status, so a server error reaches the caller as an exception, unlike the
            // methods that test IsSuccessStatusCode and return an empty list.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // With Courseid 7 the request goes to /student/GetLecturePlans?courseid=7 under
                // RestUrl.
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetLecturePlans?courseid={0}", MyUtils.Courseid)));
                string data = await client.GetStringAsync(uri);
                // A JSON body of null deserializes to null, not to an empty list.
                return JsonConvert.DeserializeObject<List<LecturePlans>>(data);
            }
            else
            {
                return new List<LecturePlans>();
            }
        }

        //Get Dialy Notes
        public async Task<List<Dailynotes>> GetNotes()
        {
            // Notes for MyUtils.LoginId. Offline gives a new empty list; a server error throws
            // from GetStringAsync.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetDailyNotes?id=" + MyUtils.LoginId));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<List<Dailynotes>>(data);
            }
            else
            {
                return new List<Dailynotes>();
            }
        }

        /// <summary>
        /// One Stunoc record for MyUtils.LoginId. Offline it returns a new Stunoc with default
        /// fields; a non-success status throws.
        /// </summary>
        public async Task<Stunoc> GetNoc()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/Getnoc?regno=" + MyUtils.LoginId));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<Stunoc>(data);
            }
            else
            {
                return new Stunoc();
            }
        }

        /// <summary>
        /// Posts the whole Stunoc as JSON. It returns the reply text, or string.Empty offline or on
        /// a non-success status.
        /// </summary>
        public async Task<string> UploadNoc(Stunoc noc)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/Uploadnoc"));

                var json = JsonConvert.SerializeObject(noc);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return string.Empty;
        }

        //Get AlertList
        public async Task<IEnumerable<AlertList>> GetAlerts()
        {
            // Alerts for MyUtils.LoginId, read with GetStringAsync, so a server error throws
            // instead of returning the empty offline list.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetAlerts?id=" + MyUtils.LoginId));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<List<AlertList>>(data);
            }
            else
            {
                return new List<AlertList>();
            }
        }

        //Get Dues list
        public async Task<IEnumerable<StuDue>> GetDueList()
        {
            // Dues for MyUtils.LoginId, sent as regno. The StuDue items it returns have the type
            // PayNow accepts.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetStuDue?regno=" + MyUtils.LoginId));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<List<StuDue>>(data);
            }
            else
            {
                return new List<StuDue>();
            }
        }

        /// <summary>
        /// Receipts for MyUtils.LoginId, with the same offline and error behaviour as GetDueList.
        /// </summary>
        public async Task<IEnumerable<StureceiptHelper>> GetFeeReceiptList()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetFeeReceipt?regno=" + MyUtils.LoginId));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<List<StureceiptHelper>>(data);
            }
            else
            {
                return new List<StureceiptHelper>();
            }
        }
        /// <summary>
        /// Posts the due as JSON and returns the reply text unparsed for the caller to interpret.
        /// Offline or on a non-success status it returns string.Empty.
        /// </summary>
        public async Task<string> PayNow(StuDue due)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/Paynow"));

                var json = JsonConvert.SerializeObject(due);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return string.Empty;
        }
        //Get Stopages
        public async Task<IEnumerable<Stopage>> GetStopage(int? rcode)
        {
            // Unlike most calls, the id comes in as a parameter. string.Format writes rcode 12 as
            // id=12 and a null rcode as an empty id=.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetStopage?id={0}", rcode)));
                string data = await client.GetStringAsync(uri);
                return JsonConvert.DeserializeObject<List<Stopage>>(data);
            }
            else
            {
                return new List<Stopage>();
            }
        }

        //Reigister token
        public async Task<string> RegToken(string token)
        {
            // Sends MyUtils.LoginId and token as query values in a GET to the endpoint named
            // RegToekn and returns the reply text. A server error throws from GetStringAsync.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/RegToekn?regno=" + MyUtils.LoginId + "&token=" + token));
                return await client.GetStringAsync(uri);
            }
            return "";
        }

        /// <summary>
        /// Returns the GetAlumniForm reply for MyUtils.LoginId as raw text. It returns "" offline
        /// and throws on a server error.
        /// </summary>
        public async Task<string> AlumniForm()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetAlumniForm?id=" + MyUtils.LoginId));
                return await client.GetStringAsync(uri);
            }
            return "";
        }
        /// <summary>
        /// The body is parsed as a JSON date value, such as a quoted ISO string. Offline it falls
        /// back to the device's local DateTime.Now, which can differ from server time.
        /// </summary>
        public async Task<DateTime> GetServerDate()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetServerDate"));
                return JsonConvert.DeserializeObject<DateTime>(await client.GetStringAsync(uri));
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Posts a Dailynotes as JSON and returns the reply text, or "" offline or on a non-success
        /// status.
        /// </summary>
        public async Task<string> PostNotes(Dailynotes dailynotes)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/PostDailyNotes"));

                var json = JsonConvert.SerializeObject(dailynotes);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        /// <summary>
        /// The account is named by the Id inside info, not by MyUtils. The method returns the reply
        /// text or "".
        /// </summary>
        public async Task<string> ChangePassword(ChangePassword info)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/ChangePassword"));

                var json = JsonConvert.SerializeObject(info);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }
        /// <summary>
        /// Post Feedback
        /// </summary>
        public async Task<string> PostFeedback(Feedback feedback)
        {
            // The Regno sent is the one inside feedback, not MyUtils.Regno. The method returns the
            // reply text or "".
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/PostFeedback"));

                var json = JsonConvert.SerializeObject(feedback);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        //GET ATTENDANCE SUMMARY
        public async Task<IEnumerable<AtnViewSummary>> GetAtnSmry(int mon, int year)
        {
            // mon and year go into the query unchecked, so mon 3 becomes &mon=3. A non-success
            // status gives an empty list, not an exception.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetAtnSummary?id={0}&mon={1}&year={2}", MyUtils.LoginId, mon, year)));

                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<AtnViewSummary>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<AtnViewSummary>();

        }
        /// <summary>
        /// //GET ATTENDANCE
        /// </summary>
        public async Task<IEnumerable<Students>> GetAtn()
        {
            // Attendance rows for MyUtils.LoginId, read as Students objects. A non-success status
            // gives the same empty list as being offline.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetAtnByStu?regno=" + MyUtils.LoginId));

                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Students>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Students>();

        }
        /// <summary>
        /// /GET STULEAVE
        /// </summary>
        public async Task<IEnumerable<Stuleave2>> GetLeaves()
        {
            // Reads Stuleave2 records, while PostLeave sends the separate Stuleave type.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetLeaves?id=" + MyUtils.LoginId));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Stuleave2>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Stuleave2>();

        }

        /// <summary>
        /// ////Update Alerts
        /// </summary>
        public async Task<string> UpdateAlerts()
        {
            // Calls UpdateAlert for MyUtils.LoginId with a GET and returns the reply text.
            // GetStringAsync throws on a server error.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/UpdateAlert?id=" + MyUtils.LoginId));
                return await client.GetStringAsync(uri);
            }
            return "";
        }
        /// <summary>
        /// //GET DOCUMENTS
        /// </summary>
        public async Task<IEnumerable<Downloads>> GetDocs()
        {
            // No user id is sent, so every user gets the same list.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetDownloads"));

                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Downloads>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Downloads>();

        }

        //Get App Version
        public async Task<string> GetAppVersion()
        {
            // Returns the version text unparsed. It returns "" offline, so any comparison must
            // allow for an empty value.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetAppVersion"));
                return await client.GetStringAsync(uri);
            }
            return "";
        }

        //Update UDID
        public async Task<string> UpdateDeviceId(UserInfo user)
        {
            // Posts the UserInfo as JSON to RegisterDevice and returns the reply text or "".
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/RegisterDevice"));
                var json = JsonConvert.SerializeObject(user);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        //Get links
        public async Task<IEnumerable<Links>> GetLinks()
        {
            // Links for MyUtils.LoginId. A server error and being offline both give an empty list.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetLinks?id=" + MyUtils.LoginId));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Links>>(await response.Content.ReadAsStringAsync());
                }
            }
            return new List<Links>();
        }

        //Get Company List
        public async Task<IEnumerable<Macompanies>> GetMyCampus()
        {
            // Reads the GetCompanies list as Macompanies; no user id is sent.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetCompanies"));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Macompanies>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Macompanies>();
        }

        //Get Parent Feedback list
        public async Task<IEnumerable<ParentFeedbackModel>> GetParentFeedback(int empcode)
        {
            // Keyed by the empcode argument plus MyUtils.Regno as stuno, so empcode 15 gives
            // empcode=15&stuno=<Regno>. PostParentFeedback addresses the same pair.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetParentFeedback?empcode={0}&stuno={1}", empcode, MyUtils.Regno)));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<ParentFeedbackModel>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<ParentFeedbackModel>();
        }

        //Get Student Feedback list
        public async Task<IEnumerable<StudentFeedbackView>> GetStudentFeedback(int empcode)
        {
            // Same key as GetParentFeedback, but read from the student feedback endpoint as
            // StudentFeedbackView items.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetStudentFeedback?empcode={0}&stuno={1}", empcode, MyUtils.Regno)));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<StudentFeedbackView>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<StudentFeedbackView>();
        }

        //Post Parent Feedback
        public async Task<string> PostParentFeedback(int empcode, IEnumerable<ParentFeedbackModel> answers, string comments)
        {
            // The action name becomes the URL path segment, so it must match the server endpoint
            // exactly.
            return await PostTeacherFeedback("PostParentFeedback", empcode, answers, comments);
        }

        //Post Student Feedback
        public async Task<string> PostStudentFeedback(int empcode, IEnumerable<StudentFeedbackView> answers, string comments)
        {
            return await PostTeacherFeedback("PostStudentFeedback", empcode, answers, comments);
        }

        /// <summary>
        /// Shared by both feedback posts: action picks the endpoint, and empcode and MyUtils.Regno
        /// go into the query. answers is typed object so either answer list can be passed and
        /// serialized.
        /// </summary>
        private async Task<string> PostTeacherFeedback(string action, int empcode, object answers, string comments)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // With action PostStudentFeedback and empcode 15, the path is
                // /student/PostStudentFeedback?empcode=15&stuno= followed by MyUtils.Regno.
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/{0}?empcode={1}&stuno={2}", action, empcode, MyUtils.Regno)));

                // The body is one JSON object with Answers and Comments fields taken from the
                // anonymous type's member names. Renaming those members changes what the server
                // receives.
                var json = JsonConvert.SerializeObject(new { Answers = answers, Comments = comments });
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            return "";
        }

        /// <summary>
        /// //To View Teachers and Sessions
        /// </summary>
        public async Task<IEnumerable<Teachers>> GetTeachers()
        {
            // Uses the /teacher route with a fixed id=0, unlike the /student calls. A non-success
            // status gives an empty list.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/teacher/GetTeachers?id=0"));

                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Teachers>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Teachers>();

        }


        public async Task<string> PostLeave(Stuleave info)
        {
            // The catch turns any exception, from serialization or the network, into "", the same
            // result as offline or a non-success status. Callers get no error detail.
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    var uri = new Uri(string.Format($"{RestUrl}/student/PostLeave/"));
                    var json = JsonConvert.SerializeObject(info);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.PostAsync(uri, content);

                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();

                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        //Post Reply
        public async Task<string> PostReply(Stureply info)
        {
            // As in PostLeave, any exception is swallowed and the result is "".
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    var uri = new Uri(string.Format($"{RestUrl}/student/PostReply/"));
                    var json = JsonConvert.SerializeObject(info);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.PostAsync(uri, content);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        //GET PROFILE
        public async Task<DStudents> GetProfile()
        {
            // Keyed by MyUtils.Regno rather than LoginId. Offline it returns a new DStudents with
            // null fields; a server error throws.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetProfile?id=" + MyUtils.Regno));
                return JsonConvert.DeserializeObject<DStudents>(await client.GetStringAsync(uri));
            }
            return new DStudents();
        }
        //Get ELIB Url
        public async Task<string> GetEliburl()
        {
            // Returns the GetElibUrl reply as raw text, or string.Empty offline.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetElibUrl"));
                return await client.GetStringAsync(uri);
            }
            return string.Empty;
        }
        //Get LANGDOWNLOADS
        public async Task<string> GetLangurl()
        {
            // Same pattern as GetEliburl, for the GetLangUrl endpoint.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}/student/GetLangUrl"));
                return await client.GetStringAsync(uri);
            }
            return string.Empty;
        }

        //Get Replied
        public async Task<IEnumerable<Stureply>> GetReplies(int id)
        {
            // The id comes in as an argument, not from MyUtils: id 42 gives GetReply?id=42.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                var uri = new Uri(string.Format($"{RestUrl}" + string.Format("/student/GetReply?id={0}", id)));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<Stureply>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<Stureply>();
        }

        //Get Sessions
        public async Task<IEnumerable<SessionList>> GetSessions(int id)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Uses the /teacher route and the endpoint named GeSessions, with id written
                // straight into the query.
                var uri = new Uri(string.Format($"{RestUrl}/teacher/GeSessions?id={id}"));
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<SessionList>>(await response.Content.ReadAsStringAsync());
                }
            }

            return new List<SessionList>();
        }
    }
}
