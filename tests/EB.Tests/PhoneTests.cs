using Xunit;

namespace EB.Tests
{
    /// <summary>Meeting-room booking on the phone, /user/phone/.</summary>
    public class PhoneTests
    {
        static Guid ExternalPerson(string name)
        {
            var company = Guid.NewGuid();
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Company (cy_id, cy_name, cy_address, cy_note, cy_cdate, cy_udate) VALUES (@id, @n, '', '', @d, @d)", ("@id", company), ("@n", "c" + name), ("@d", DateTime.Now));
            Db.Exec("INSERT INTO SOLLAZO_ExternalPerson (dep_id, dep_did, dep_name, dep_initials, dep_phone, dep_email, dep_company, dep_job, dep_cdate, dep_udate) " +
                "VALUES (@id, @c, @n, '', '', '', '', '', @d, @d)", ("@id", id), ("@c", company), ("@n", name), ("@d", DateTime.Now));
            return id;
        }

        static long Count(string sql, Guid key) => Convert.ToInt64(Db.Scalar(sql, ("@k", key)));

        [Fact]
        public async Task SignInHomeMeAndProfile()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var me = MrRows.Employee("p" + u, "pw", 0, dep);
            var other = MrRows.Employee("o" + u, "pw", 0, dep);
            var room = MrRows.Room(dep, "r" + u, 10);
            MrRows.Meeting(room, other, "attend" + u, DateTime.Today.AddDays(1).AddHours(9), me);
            MrRows.Meeting(room, me, "booked" + u, DateTime.Today.AddDays(2).AddHours(9));

            Assert.Contains("用户名或密码错误登录失败！", (await MrRows.SignIn("user/phone/Login.aspx", "p" + u, "bad")).page.Body);
            var (site, home) = await MrRows.SignIn("user/phone/Login.aspx", "p" + u, "pw");
            Assert.Equal("/user/phone/Home.aspx", home.Url.AbsolutePath);
            Assert.Contains("attend" + u, home.Body);
            Assert.Contains("booked" + u, home.Body);
            Assert.Contains("/user/Employee/Employee_Edit.aspx", (await site.Get("user/phone/My.aspx")).Body);

            var edit = await site.Get("user/Employee/Employee_Edit.aspx");
            var fields = new Dictionary<string, string> { ["txtee_name"] = "张三", ["txtee_phone"] = "139", ["txtee_user"] = "o" + u, ["txtee_pass"] = "", ["txtjob"] = "工程师", ["txtEmail"] = "p@x" };
            Assert.Contains("用户名已存在，请重新填写一个用户名", (await site.PostBack(edit, "btnSubmit", fields)).Body);
            fields["txtee_user"] = "p" + u;
            Assert.Contains("已保存编辑！", (await site.PostBack(edit, "btnSubmit", fields)).Body);
            var row = Db.Query("SELECT ee_name, ee_job, ee_email, ee_pass FROM SOLLAZO_Employee WHERE ee_id=@k", ("@k", me)).Rows[0];
            Assert.Equal(new object[] { "张三", "工程师", "p@x", MrRows.EncryptPass("pw") }, row.ItemArray);
        }

        [Fact]
        public async Task BookWithAttendeesRepeatsAndRefuseOverlap()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var me = MrRows.Employee("p" + u, "pw", 0, dep);
            var other = MrRows.Employee("o" + u, "pw", 0, dep);
            var room = MrRows.Room(dep, "r" + u, 10);
            var second = MrRows.Room(dep, "s" + u, 6);
            var foreign = MrRows.Room(MrRows.Department("x" + u), "x" + u, 6);
            MrRows.Meeting(room, other, "today" + u, DateTime.Today.AddHours(8));
            var guest = ExternalPerson("g" + u);
            var (site, _) = await MrRows.SignIn("user/phone/Login.aspx", "p" + u, "pw");

            var rooms = (await site.Get("user/phone/booking/RoomSelect.aspx")).Body;
            Assert.Contains("r" + u, rooms);
            Assert.Contains("s" + u, rooms);
            Assert.DoesNotContain("x" + u, rooms);
            Assert.Contains("today" + u, (await site.Get($"user/phone/booking/RoomMeeting.aspx?id={room}")).Body);
            Assert.Contains("需该机构用户才能预约", (await site.Get($"user/phone/booking/Booking.aspx?room={foreign}")).Body);

            var day = DateTime.Today.AddDays(7);
            var form = await site.Get($"user/phone/booking/Booking.aspx?room={room}");
            var fields = new Dictionary<string, string>
            {
                ["txtm_MeetingName"] = "m" + u, ["txtStartDate"] = $"{day:yyyy-MM-dd}", ["ddlStartTime"] = "10:00", ["ddlDuration"] = "60", ["txtm_note"] = "",
                ["rpt"] = "rbNoRpt", ["txtRptEndDate"] = "", ["txtRptEndMonth"] = "", ["emp"] = $"{me},{other}", ["ep"] = guest.ToString()
            };
            var done = await site.PostBack(form, "btnSubmit", fields);
            Assert.Equal("/user/phone/booking/BookingTip.aspx", done.Url.AbsolutePath);
            Assert.Contains("已成功发起会议", done.Body);
            var meeting = (Guid)Db.Scalar("SELECT m_id FROM SOLLAZO_Meeting WHERE m_rid=@k AND m_MeetingName=@n", ("@k", room), ("@n", "m" + u));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM SOLLAZO_Meeting_Employee WHERE me_mid=@k", meeting));
            Assert.Equal(guest, Db.Scalar("SELECT mep_depid FROM SOLLAZO_Meeting_ExternalPerson WHERE mep_mid=@k", ("@k", meeting)));

            fields["ddlStartTime"] = "10:30";
            Assert.Contains("会议室预约时间和现有预约存在重叠，请重新选择预约时间!", (await site.PostBack(form, "btnSubmit", fields)).Body);

            fields["rpt"] = "rbWeekRpt";
            fields["rb_w1"] = fields["rb_w3"] = fields[$"rb_w{(int)day.DayOfWeek}"] = "on";
            fields["txtRptEndDate"] = $"{day.AddDays(14):yyyy-MM-dd}";
            Assert.Contains("已成功发起会议", (await site.PostBack(await site.Get($"user/phone/booking/Booking.aspx?room={second}"), "btnSubmit", fields)).Body);
            var expected = Enumerable.Range(0, 15).Select(i => day.AddDays(i).DayOfWeek).Count(d => d == DayOfWeek.Monday || d == DayOfWeek.Wednesday || d == day.DayOfWeek);
            Assert.Equal(expected, Count("SELECT COUNT(*) FROM SOLLAZO_Meeting WHERE m_rid=@k AND m_mrid IS NOT NULL", second));
        }

        [Fact]
        public async Task MyMeetingsDetailsEditAndCancel()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var me = MrRows.Employee("p" + u, "pw", 0, dep);
            var other = MrRows.Employee("o" + u, "pw", 0, dep);
            var room = MrRows.Room(dep, "r" + u, 10);
            var start = DateTime.Today.AddDays(9).AddHours(9);
            var mine = MrRows.Meeting(room, me, "mine" + u, start, other);
            var theirs = MrRows.Meeting(room, other, "theirs" + u, start.AddHours(2), me);
            var (site, _) = await MrRows.SignIn("user/phone/Login.aspx", "p" + u, "pw");

            var created = (await site.Get("user/phone/Meeting/MyCreateMeeting.aspx")).Body;
            Assert.Contains("mine" + u, created);
            Assert.DoesNotContain("theirs" + u, created);
            Assert.Contains("theirs" + u, (await site.Get("user/phone/Meeting/MyPartakeMeeting.aspx")).Body);
            Assert.Contains($"MeetingEdit.aspx?id={mine}", (await site.Get($"user/phone/Meeting/MeetingDetails.aspx?id={mine}")).Body);
            Assert.DoesNotContain("MeetingEdit.aspx", (await site.Get($"user/phone/Meeting/MeetingDetails.aspx?id={theirs}")).Body);

            var edit = await site.Get($"user/phone/Meeting/MeetingEdit.aspx?id={mine}");
            var saved = await site.PostBack(edit, "btnSubmit", new Dictionary<string, string>
            {
                ["txtm_MeetingName"] = "moved" + u, ["ddlRoom"] = room.ToString(), ["txtStartDate"] = $"{start:yyyy-MM-dd}", ["ddlStartTime"] = "14:00", ["ddlDuration"] = "90", ["txtm_note"] = "", ["emp"] = $"{me},{other}"
            });
            Assert.Equal("/user/phone/Meeting/MeetingDetails.aspx", saved.Url.AbsolutePath);
            Assert.Contains("moved" + u, saved.Body);
            Assert.Contains($"{start:yyyy-MM-dd} 15:30", saved.Body);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM SOLLAZO_Meeting_Employee WHERE me_mid=@k", mine));

            Assert.Contains("只有会议的发起者才能取消会议！", (await site.Get($"user/phone/Meeting/Meeting_Cancel.aspx?id={theirs}")).Body);
            Assert.Contains("已成功取消会议", (await site.Get($"user/phone/Meeting/Meeting_Cancel.aspx?id={mine}")).Body);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM SOLLAZO_Meeting WHERE m_id=@k", mine));
        }
    }
}
