// Stands in for the colleges' REST server, the student API that the app's Services/DataStore.cs calls.
// One process serves the three colleges under /medical, /nursing and /teaching, each from its part of
// seed.json, state kept in memory. Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
var seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")))!.AsObject();
var gate = new SemaphoreSlim(1);
app.Use(async (context, next) =>
{
    await gate.WaitAsync();
    try
    {
        await next();
    }
    finally
    {
        gate.Release();
    }
});

string[] marks = { "P", "A", "L" };
string[] markNames = { "Present", "Absent", "Leave" };
string[] markColors = { "#4CAF50", "#F44336", "#FF9800" };

foreach (var (name, node) in seed["Colleges"]!.AsObject())
{
    var college = new College(node!.AsObject());
    var s = app.MapGroup("/" + name + "/student");
    var t = app.MapGroup("/" + name + "/teacher");
    JsonObject? Student(string? srno) => college.Find("Students", "Srno", srno);

    // The student's days before today, each with its subjects' marks.
    IEnumerable<JsonObject> Days(string? srno)
    {
        var subjects = college.Rows("Subjects").Select(n => n!.ToString()).ToList();
        return (Student(srno)?["Atn"]?.AsObject() ?? new JsonObject())
            .Select(d => (Date: College.Now().Date.AddDays(-int.Parse(d.Key)), Marks: d.Value!.ToString()))
            .OrderBy(d => d.Date)
            .Select(d => new JsonObject
            {
                ["Adate"] = d.Date,
                ["Subjects"] = new JsonArray(d.Marks.Select((m, i) => (JsonNode)new JsonObject { ["Sname"] = subjects[i], ["Attendance"] = m.ToString() }).ToArray())
            }).ToList();
    }

    s.MapGet("/GetCompanies", () => seed["Companies"]);
    s.MapPost("/Login", (JsonObject info) =>
    {
        var stu = college.Find("Students", "Regno", (string?)info["LoginId"]);
        if (stu == null || (string?)stu["Password"] != (string?)info["Password"])
        {
            return new JsonObject { ["Id"] = -1 };
        }
        return new JsonObject { ["Id"] = int.Parse((string)stu["Srno"]!), ["LoginId"] = (string?)stu["Regno"], ["Srno"] = (string?)stu["Srno"], ["LoginName"] = (string?)stu["Name"], ["Hostalid"] = (int?)stu["Hostalid"] };
    });
    s.MapGet("/ResetPass", (string id) =>
    {
        var stu = college.Find("Students", "Regno", id);
        if (string.IsNullOrEmpty((string?)stu?["Mobile"]))
        {
            return "error";
        }
        // No SMS is sent: the code is written to the server's console and returned to the app,
        // which checks it itself.
        var otp = Random.Shared.Next(1000, 10000).ToString();
        Console.WriteLine($"SMS to {stu!["Mobile"]}: {otp} is the OTP to reset the password of {id}.");
        return otp;
    });
    s.MapPost("/ChangePassword", (JsonObject info) =>
    {
        var id = (string?)info["Id"];
        var stu = Student(id) ?? college.Find("Students", "Regno", id);
        if (stu == null)
        {
            return "Unknown student";
        }
        // the reset, whose OTP the app has checked, sends no old password
        if (info["OldPassword"] != null && (string?)info["OldPassword"] != (string?)stu["Password"])
        {
            return "Old password does not match";
        }
        stu["Password"] = (string?)info["NewPassword"];
        return "OK";
    });
    s.MapGet("/RegToekn", (string regno, string? token) =>
    {
        var stu = Student(regno);
        if (stu == null)
        {
            return "error";
        }
        stu["Token"] = token;
        return "OK";
    });
    s.MapPost("/RegisterDevice", (JsonObject user) =>
    {
        var stu = Student((string?)user["Regno"]);
        if (stu == null)
        {
            return "error";
        }
        stu["Token"] = (string?)user["Deviceid"];
        return "OK";
    });
    s.MapGet("/GetDevice", (string regno) => (string?)Student(regno)?["Token"] ?? "");
    s.MapGet("/GetAppVersion", () => Environment.GetEnvironmentVariable("DORRITIA_SERVER_APPVERSION") ?? (string?)seed["AppVersion"]);
    s.MapGet("/GetServerDate", () => Results.Json(College.Now()));
    s.MapGet("/GetProfile", (string id) => college.Find("Students", "Regno", id) is JsonObject stu ? College.Copy(stu, "Password", "Token", "Atn", "Srno", "Hostalid") : null);
    s.MapGet("/GetStopage", (string? id) => college.Where("Stops", "Routeid", id));
    s.MapGet("/GetAtnByStu", (string regno) => Days(regno));
    s.MapGet("/GetAtnSummary", (string id, int mon, int year) =>
    {
        var month = Days(id).Where(d => ((DateTime)d["Adate"]!).Month == mon && ((DateTime)d["Adate"]!).Year == year)
            .SelectMany(d => d["Subjects"]!.AsArray().Select(x => (string)x!["Attendance"]!)).ToList();
        return Enumerable.Range(0, 3).Where(i => month.Contains(marks[i]))
            .Select(i => new JsonObject { ["Atnname"] = markNames[i], ["Count"] = month.Count(m => m == marks[i]), ["Colorcode"] = markColors[i] });
    });
    s.MapGet("/GetAlerts", (string id) => college.Where("Alerts", "Stuno", id));
    s.MapGet("/UpdateAlert", (string id) =>
    {
        foreach (var alert in college.Where("Alerts", "Stuno", id))
        {
            alert["Isread"] = "Y";
        }
        return "OK";
    });
    s.MapPost("/PostReply", (JsonObject reply) =>
    {
        college.Add("Replies", reply);
        return "OK";
    });
    s.MapGet("/GetReply", (string id) => college.Where("Replies", "Mid", id));
    s.MapPost("/PostLeave", (JsonObject leave) =>
    {
        leave["Isapprove"] = "N";
        leave["Cdate"] = College.Now();
        college.Add("Leaves", leave);
        return "Ok";
    });
    s.MapGet("/GetLeaves", (string id) => college.Where("Leaves", "Stuno", id).Reverse());
    s.MapGet("/GetDailyNotes", (string id) => college.Where("Notes", "Stuno", id).Reverse());
    s.MapPost("/PostDailyNotes", (JsonObject note) =>
    {
        note["Cdate"] ??= College.Now();
        college.Add("Notes", note);
        return "OK";
    });
    s.MapPost("/PostFeedback", (JsonObject feedback) =>
    {
        college.Add("Feedbacks", feedback);
        Console.WriteLine($"Feedback from {feedback["Regno"]}: {feedback["Subject"]}: {feedback["Comments"]}");
        return "OK";
    });
    s.MapGet("/GetDownloads", () => college.Rows("Downloads").Select(d => College.Copy(d!.AsObject(), "Content")));
    s.MapGet("/downloadfile", (string id) => college.Find("Downloads", "Id", id) is JsonObject doc ? Results.Text((string?)doc["Content"]) : Results.NotFound());
    s.MapGet("/GetLinks", (string? id) => college.Rows("Links"));
    s.MapGet("/GetLecturePlans", (string? courseid) => college.Where("LecturePlans", "Courseid", courseid));
    t.MapGet("/GetTeachers", (string? id) => college.Rows("Teachers"));
    IResult Questions(string kind, string empcode, string stuno)
    {
        var teacher = college.Find("Teachers", "EmCd", empcode);
        return Results.Json(college.Where("Questions", "Empcode", empcode).Where(q => (string?)q["For"] == kind).Select(q =>
        {
            var question = College.Copy(q, "For");
            question["Stuno"] = stuno;
            question["EmNm"] = (string?)teacher?["EmNm"];
            return question;
        }));
    }
    s.MapGet("/GetParentFeedback", (string empcode, string stuno) => Questions("P", empcode, stuno));
    s.MapGet("/GetStudentFeedback", (string empcode, string stuno) => Questions("S", empcode, stuno));
    string TeacherFeedback(string empcode, string stuno, JsonObject feedback)
    {
        feedback["Empcode"] = empcode;
        feedback["Stuno"] = stuno;
        college.Add("TeacherFeedbacks", feedback);
        var answers = feedback["Answers"]!.AsArray().Select(a => $"{a!["Fbtext"]} {a["Fbans"] ?? a["Rating"]}");
        Console.WriteLine($"Teacher feedback from {stuno} to {empcode}: {string.Join("; ", answers)}; Comments: {feedback["Comments"]}");
        return "OK";
    }
    s.MapPost("/PostParentFeedback", TeacherFeedback);
    s.MapPost("/PostStudentFeedback", TeacherFeedback);
    t.MapGet("/GeSessions", (string? id) => college.Rows("Sessions"));
    s.MapGet("/GetElibUrl", () => college["ElibUrl"]);
    s.MapGet("/GetLangUrl", () => college["LangUrl"]);
    s.MapGet("/GetAlumniForm", (string id) => college["AlumniUrl"] + "?regno=" + (string?)Student(id)?["Regno"]);
    s.MapGet("/applynoc", (string regno) =>
    {
        if (college.Find("Nocs", "Stuno", regno) != null)
        {
            return "Already applied";
        }
        college.Add("Nocs", new JsonObject { ["Stuno"] = regno, ["Status"] = "PENDING" });
        return "OK";
    });
    s.MapGet("/Getnoc", (string regno) => college.Find("Nocs", "Stuno", regno) ?? new JsonObject { ["Id"] = 0 });
    s.MapPost("/Uploadnoc", (JsonObject noc) =>
    {
        var kept = college.Find("Nocs", "Id", noc["Id"]?.ToString());
        if (kept == null)
        {
            return "error";
        }
        kept["Docfile"] = (string?)noc["Docfile"];
        return "OK";
    });
    s.MapGet("/DownloadNoc", (string id) => college.Find("Nocs", "Stuno", id) is JsonObject noc && (string?)noc["Status"] == "APPROVED"
        ? Results.Text($"NO OBJECTION CERTIFICATE\n{college["Name"]} has no objection to {Student(id)?["Name"]} ({Student(id)?["Regno"]}).\n")
        : Results.NotFound());
    s.MapGet("/GetStuDue", (string regno) => college.Where("Dues", "Stuno", regno));
    s.MapGet("/GetFeeReceipt", (string regno) => college.Where("Receipts", "Stuno", regno));
    s.MapPost("/Paynow", (JsonObject due, HttpRequest request) =>
        $"{request.Scheme}://{request.Host}/{name}/student/Payment?head={Uri.EscapeDataString((string?)due["Head"] ?? "")}&amount={due["PaidAmt"]}");
    // The payment gateway is a billing service and is not rebuilt: nothing is paid, no receipt is made.
    s.MapGet("/Payment", (string head, string amount) =>
        Results.Content($"<html><body><h1>{college["Name"]}</h1><p>{System.Net.WebUtility.HtmlEncode(head)}: {System.Net.WebUtility.HtmlEncode(amount)}</p><p>Payment status: unpaid. The payment gateway is not available here; nothing was paid.</p></body></html>", "text/html"));
}

app.Run();
