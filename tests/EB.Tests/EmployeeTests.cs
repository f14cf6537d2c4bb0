using System.Net;
using Xunit;

namespace EB.Tests
{
    /// <summary>Rows the meeting-room employee screens stand on, put in through the stand-in (shared with PhoneTests).</summary>
    static class MrRows
    {
        public static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>The password as SOLLAZO_Employee_BLL.EncryptPass stores it: EvmeTix.EncryptString, 3DES ECB PKCS7 over UTF-8, Base64, key bytes 1..24.</summary>
        public static string EncryptPass(string pass) => Site.Encrypt(pass, Site.PassKey);

        public static Guid Department(string name)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Department (d_id, d_parent, d_name, d_initials, d_note, d_cdate, d_udate) VALUES (@id, NULL, @n, '', '', @d, @d)",
                ("@id", id), ("@n", name), ("@d", DateTime.Now));
            return id;
        }

        /// <summary>An employee (role 0 user, 1 admin, 2 department head) of the given departments; the login is the name.</summary>
        public static Guid Employee(string user, string pass, int role, params Guid[] departments)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Employee (ee_id, ee_name, ee_job, ee_phone, ee_email, ee_user, ee_pass, ee_note, ee_initials, ee_notAllowLogin, ee_bespeak, ee_role, ee_cdate, ee_udate) " +
                "VALUES (@id, @u, '', '', '', @u, @p, '', '', 0, 0, @r, @d, @d)", ("@id", id), ("@u", user), ("@p", EncryptPass(pass)), ("@r", role), ("@d", DateTime.Now));
            foreach (var d in departments)
            {
                Db.Exec("INSERT INTO SOLLAZO_Employee_Department (ed_id, ed_eid, ed_did, ed_cdate, ed_udate) VALUES (@id, @e, @dd, @d, @d)",
                    ("@id", Guid.NewGuid()), ("@e", id), ("@dd", d), ("@d", DateTime.Now));
            }
            return id;
        }

        public static Guid Room(Guid department, string name, int maxNumber)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Room (r_id, r_did, r_name, r_size, r_maxNumber, r_position, r_note, r_disable, r_bespeak, r_cdate, r_udate) " +
                "VALUES (@id, @dep, @n, 30, @m, 'F1', '', 0, 0, @d, @d)", ("@id", id), ("@dep", department), ("@n", name), ("@m", maxNumber), ("@d", DateTime.Now));
            return id;
        }

        /// <summary>A meeting booked by <paramref name="booker"/> with the given attendees.</summary>
        public static Guid Meeting(Guid room, Guid booker, string name, DateTime start, params Guid[] attendees)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Meeting (m_id, m_MeetingName, m_initials, m_rid, m_buid, m_startDate, m_endDate, m_note, m_cdate, m_udate) " +
                "VALUES (@id, @n, '', @r, @b, @s, @e, '', @d, @d)", ("@id", id), ("@n", name), ("@r", room), ("@b", booker), ("@s", start), ("@e", start.AddHours(1)), ("@d", DateTime.Now));
            foreach (var a in attendees)
            {
                Db.Exec("INSERT INTO SOLLAZO_Meeting_Employee (me_id, me_mid, me_eid, me_cdate, me_udate) VALUES (@id, @m, @e, @d, @d)",
                    ("@id", Guid.NewGuid()), ("@m", id), ("@e", a), ("@d", DateTime.Now));
            }
            return id;
        }

        /// <summary>Signs in through a login form (/Default.aspx or /user/phone/Login.aspx).</summary>
        public static async Task<(Site site, Page page)> SignIn(string login, string user, string pass)
        {
            var site = new Site();
            var page = await site.PostBack(await site.Get(login), "btnSubmit", new Dictionary<string, string> { ["txtUser"] = user, ["txtPass"] = pass });
            return (site, page);
        }
    }

    /// <summary>Meeting-room employees on the PC: sign-in and the user/ screens.</summary>
    public class EmployeeTests
    {
        [Fact]
        public async Task SignInLandsOnHomeWrongPasswordShowsMessageAndSignOut()
        {
            var user = "e" + MrRows.Unique();
            var me = MrRows.Employee(user, "pw1", 0);
            var room = MrRows.Room(MrRows.Department("d" + user), "r" + user, 10);
            var week = MrRows.Meeting(room, me, "week" + user, DateTime.Today.AddDays(2).AddHours(9), me);
            MrRows.Meeting(room, me, "later" + user, DateTime.Today.AddDays(8).AddHours(9), me);

            var (_, wrong) = await MrRows.SignIn("Default.aspx", user, "nope");
            Assert.EndsWith("/Default.aspx", wrong.Url.AbsolutePath);
            Assert.Contains("用户名或密码错误登录失败！", wrong.Body);

            var (site, home) = await MrRows.SignIn("Default.aspx", user, "pw1");
            Assert.Equal(HttpStatusCode.OK, home.Status);
            Assert.Equal("/user/Home.aspx", home.Url.AbsolutePath);
            Assert.Contains("/user/Meeting/Meeting_MyList.aspx", home.Body);
            var mine = (await site.Get("user/Meeting/Meeting_My.aspx")).Body;
            Assert.Contains($"/user/Meeting/MeetingDetails.aspx?id={week}\">week{user}", mine);
            Assert.DoesNotContain("later" + user, mine);

            await site.Get("Default.aspx?e=u");
            Assert.Contains("登陆超时", (await site.Get("user/Meeting/Meeting_My.aspx")).Body);
        }

        [Fact]
        public async Task RoomAvailabilityShowsFreeAndBookedSlotsBySize()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var me = MrRows.Employee("e" + u, "pw", 0, dep);
            var big = MrRows.Room(dep, "big" + u, 20);
            MrRows.Room(dep, "small" + u, 4);
            var day = DateTime.Today.AddDays(3);
            var meeting = MrRows.Meeting(big, me, "m" + u, day.AddHours(10));
            var (site, _) = await MrRows.SignIn("Default.aspx", "e" + u, "pw");

            var all = (await site.Get($"user/Booking/BookingTimeSelect.aspx?bdate={day:yyyy-MM-dd}")).Body;
            Assert.Contains($"data-room-id='{big}'", all);
            Assert.Contains("small" + u, all);
            Assert.Contains($"sm('{meeting}')", all);
            Assert.Contains("data-time='09:30'", all);
            Assert.DoesNotContain("data-time='10:00'", all.Substring(all.IndexOf($"data-room-id='{big}'")).Split("</tr>")[0]);

            var sized = (await site.Get($"user/Booking/BookingTimeSelect.aspx?bdate={day:yyyy-MM-dd}&minNumber=10")).Body;
            Assert.Contains("big" + u, sized);
            Assert.DoesNotContain("small" + u, sized);

            var screen = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Equipment (e_id, e_name, e_note, e_cdate, e_udate) VALUES (@id, @n, '', @d, @d)", ("@id", screen), ("@n", "scr" + u), ("@d", DateTime.Now));
            Db.Exec("INSERT INTO SOLLAZO_Room_Equipment (rr_id, rr_name, rr_rid, rr_eid, rr_note, rr_cdate, rr_udate) VALUES (@id, @n, @r, @e, '', @d, @d)",
                ("@id", Guid.NewGuid()), ("@n", "scr" + u), ("@r", big), ("@e", screen), ("@d", DateTime.Now));
            var equipped = (await site.Get($"user/Booking/BookingTimeSelect.aspx?bdate={day:yyyy-MM-dd}&usertype={screen}")).Body;
            Assert.Contains("[scr" + u + "]", equipped);
            Assert.DoesNotContain("small" + u, equipped);
        }

        [Fact]
        public async Task MyMeetingsListDetailsEditAndCancel()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var me = MrRows.Employee("e" + u, "pw", 0, dep);
            var other = MrRows.Employee("o" + u, "pw", 0, dep);
            var room = MrRows.Room(dep, "r" + u, 10);
            var start = DateTime.Today.AddDays(5).AddHours(9);
            var mine = MrRows.Meeting(room, me, "mine" + u, start, me, other);
            var theirs = MrRows.Meeting(room, other, "theirs" + u, start.AddHours(3), me);
            var (site, _) = await MrRows.SignIn("Default.aspx", "e" + u, "pw");

            var list = (await site.Get("user/Meeting/Meeting_MyList.aspx")).Body;
            Assert.Contains("mine" + u, list);
            Assert.Contains("theirs" + u, list);
            Assert.DoesNotContain("theirs" + u, (await site.Get("user/Meeting/Meeting_MyList.aspx?weetingName=mine" + u)).Body);

            var details = (await site.Get($"user/Meeting/MeetingDetails.aspx?id={mine}")).Body;
            Assert.Contains("o" + u, details);
            Assert.Contains("MeetingEdit.aspx?id=", details);
            Assert.Contains("您不是会议创建者无权编辑会议！", (await site.Get($"user/Meeting/MeetingEdit.aspx?id={theirs}")).Body);

            var edit = await site.Get($"user/Meeting/MeetingEdit.aspx?id={mine}");
            var saved = await site.PostBack(edit, "btnSubmit", new Dictionary<string, string>
            {
                ["txtm_MeetingName"] = "renamed" + u, ["ddlRoom"] = room.ToString(), ["txtStartDate"] = $"{start:yyyy-MM-dd}", ["ddlStartTime"] = "09:00", ["ddlDuration"] = "60", ["txtm_note"] = "", ["emp"] = me.ToString()
            });
            Assert.Equal("/user/Meeting/MeetingDetails.aspx", saved.Url.AbsolutePath);
            Assert.Contains("renamed" + u, saved.Body);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_Meeting_Employee WHERE me_mid=@m", ("@m", mine))));

            Assert.Contains("只有该会议的创建者才能取消会议！", (await site.Get($"user/Meeting/Meeting_Cancel.aspx?id={theirs}")).Body);
            Assert.Contains("取消会议成功", (await site.Get($"user/Meeting/Meeting_Cancel.aspx?id={mine}")).Body);
            Assert.Null(Db.Scalar("SELECT m_id FROM SOLLAZO_Meeting WHERE m_id=@m", ("@m", mine)));
        }

        [Fact]
        public async Task DepartmentHeadManagesRoomsOfOwnDepartmentsOnly()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var otherDep = MrRows.Department("x" + u);
            MrRows.Employee("n" + u, "pw", 0, dep);
            var head = MrRows.Employee("h" + u, "pw", 2, dep);
            var room = MrRows.Room(dep, "r" + u, 10);
            MrRows.Room(otherDep, "xr" + u, 10);
            MrRows.Meeting(room, head, "week" + u, DateTime.Today.AddDays(2).AddHours(9));
            MrRows.Meeting(room, head, "later" + u, DateTime.Today.AddDays(8).AddHours(9));

            var (normal, _) = await MrRows.SignIn("Default.aspx", "n" + u, "pw");
            Assert.Equal("/user/NotPower.aspx", (await normal.Get("user/room/RoomManager.aspx")).Url.AbsolutePath);

            var (site, _) = await MrRows.SignIn("Default.aspx", "h" + u, "pw");
            var list = (await site.Get("user/room/RoomManager.aspx")).Body;
            Assert.Contains("r" + u, list);
            Assert.DoesNotContain("xr" + u, list);
            Assert.Equal("/user/NotPower.aspx", (await site.Get($"user/room/RoomManager.aspx?depart={otherDep}")).Url.AbsolutePath);

            var add = await site.Get("user/room/RoomManager_Add.aspx");
            var fields = new Dictionary<string, string> { ["hfDepartID"] = dep.ToString(), ["txtr_name"] = "new" + u, ["txtr_size"] = "abc", ["txtr_maxNumber"] = "8", ["txtr_position"] = "F2", ["txtr_note"] = "" };
            Assert.Contains("错误！面积无效的数值格式！", (await site.PostBack(add, "btnSubmit", fields)).Body);
            fields["txtr_size"] = "25";
            Assert.Equal("/user/room/RoomManager.aspx", (await site.PostBack(add, "btnSubmit", fields)).Url.AbsolutePath);
            Assert.Equal(8, Db.Scalar("SELECT r_maxNumber FROM SOLLAZO_Room WHERE r_name=@n AND r_did=@d", ("@n", "new" + u), ("@d", dep)));

            var edit = await site.Get($"user/room/Room_Manager.aspx?id={room}");
            Assert.Contains("r" + u, (await site.Get($"user/room/Room_Details.aspx?id={room}")).Body);
            var calendar = (await site.Get($"user/room/Room_Meeting.aspx?id={room}")).Body;
            Assert.Contains("week" + u, calendar);
            Assert.DoesNotContain("later" + u, calendar);
            var saved = await site.PostBack(edit, "btnSubmit", new Dictionary<string, string>
            {
                ["txtdepart"] = dep.ToString(), ["txtr_name"] = "edited" + u, ["txtr_size"] = "30", ["txtr_maxNumber"] = "12", ["txtr_position"] = "F1", ["txtr_note"] = "", ["bespeak"] = "rbAll"
            });
            Assert.Contains("edited" + u, saved.Body);
        }

        [Fact]
        public async Task DepartmentHeadManagesEmployeesOfOwnDepartments()
        {
            var u = MrRows.Unique();
            var dep = MrRows.Department("d" + u);
            var head = MrRows.Employee("h" + u, "pw", 2, dep);
            var staff = MrRows.Employee("s" + u, "pw", 0, dep);
            var (site, _) = await MrRows.SignIn("Default.aspx", "h" + u, "pw");

            var list = (await site.Get("user/user/UserManager.aspx")).Body;
            Assert.Contains("s" + u, list);

            var add = await site.Get("user/user/UserManager_Add.aspx");
            var fields = new Dictionary<string, string> { ["depart"] = dep.ToString(), ["role"] = "rbUser", ["txtee_name"] = "新员工", ["txtee_user"] = "s" + u, ["txtee_pass"] = "pw2" };
            Assert.Contains("用户名已存在，请重新填写一个用户名", (await site.PostBack(add, "btnSubmit", fields)).Body);
            fields["txtee_user"] = "a" + u;
            fields["depart"] = MrRows.Department("x" + u).ToString();
            Assert.Equal("/user/NotPower.aspx", (await site.PostBack(add, "btnSubmit", fields)).Url.AbsolutePath);
            fields["depart"] = dep.ToString();
            Assert.Contains("window.parent.reload();", (await site.PostBack(add, "btnSubmit", fields)).Body);
            var added = (Guid)Db.Scalar("SELECT ee_id FROM SOLLAZO_Employee WHERE ee_user=@u AND ee_pass=@p AND ee_role=0", ("@u", "a" + u), ("@p", MrRows.EncryptPass("pw2")));
            Assert.Equal(dep, Db.Scalar("SELECT ed_did FROM SOLLAZO_Employee_Department WHERE ed_eid=@e", ("@e", added)));

            var edit = await site.Get($"user/user/UserManager_Edit.aspx?id={staff}");
            Assert.Contains("window.parent.reload();", (await site.PostBack(edit, "btnSubmit", new Dictionary<string, string>
            {
                ["depart"] = dep.ToString(), ["txtee_name"] = "s" + u, ["txtee_user"] = "s" + u, ["txtee_phone"] = "", ["txtee_note"] = "", ["txtEmail"] = "", ["txtjob"] = "经理" + u
            })).Body);
            Assert.Equal("经理" + u, Db.Scalar("SELECT ee_job FROM SOLLAZO_Employee WHERE ee_id=@e", ("@e", staff)));

            var loose = MrRows.Employee("l" + u, "pw", 0);
            Assert.Contains("该员工不在您管理的部门中", (await site.Get($"user/user/UserManager.aspx?did={loose}")).Body);
            Assert.NotNull(Db.Scalar("SELECT ee_id FROM SOLLAZO_Employee WHERE ee_id=@e", ("@e", loose)));
            Assert.Contains("\"state\":1", (await site.Get($"user/user/UserManager.aspx?did={added}")).Body);
            Assert.Null(Db.Scalar("SELECT ee_id FROM SOLLAZO_Employee WHERE ee_id=@e", ("@e", added)));
        }
    }
}
