using System.Net;
using Xunit;

namespace EB.Tests
{
    /// <summary>
    /// Equipment booking administration: sadmin/ and sysadmin/, each job from behind the admin login.
    /// </summary>
    public class EquipmentAdminTests
    {
        #region setup

        static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>An admin in the database and a browser holding its login cookie, as CookieEncrypt writes it.</summary>
        static Site Login(Guid admin, string user, string pass, string question = "", string answer = "")
        {
            Db.Exec("INSERT INTO SOLLAZO_SystemAdmin(sa_id,sa_user,sa_pass,sa_name,sa_note,sa_question,sa_answer,sa_phone,sa_cdate,sa_udate) VALUES(@id,@u,@p,@n,'',@q,@a,'13800000000',@d,@d)",
                ("@id", admin), ("@u", user), ("@p", Site.Encrypt(pass, Site.PassKey)), ("@n", "管理员" + user), ("@q", question), ("@a", answer), ("@d", DateTime.Now));
            return Site.AsAdmin(admin);
        }

        static Site Login() => Login(Guid.NewGuid(), "a" + Tag(), "pw");

        static Guid User(string tag)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_User(u_id,u_user,u_pass,u_name,u_phone,u_sex,u_note,u_islogin,u_cdate,u_udate) VALUES(@id,@u,'123',@n,'13900000000','男','',1,@d,@d)",
                ("@id", id), ("@u", "u" + tag), ("@n", "用户" + tag), ("@d", DateTime.Now));
            return id;
        }

        static Guid Project(string tag)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Project(p_id,p_name,p_content) VALUES(@id,@n,'内容')", ("@id", id), ("@n", "课题" + tag));
            return id;
        }

        static Guid Equipment(string tag, Guid? admin = null)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Equipment(e_id,e_name,e_note,e_cdate,e_udate,e_allow,e_said,e_min,e_max) VALUES(@id,@n,'',@d,@d,1,@sa,30,120)",
                ("@id", id), ("@n", "设备" + tag), ("@d", DateTime.Now), ("@sa", admin));
            return id;
        }

        static Guid Use(Guid eid, Guid uid, Guid? pid, DateTime start, DateTime end)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_EquipmentUse(eu_id,eu_uid,eu_pid,eu_eid,eu_start,eu_end,eu_cdate,eu_edate) VALUES(@id,@u,@p,@e,@s,@t,@d,@d)",
                ("@id", id), ("@u", uid), ("@p", pid), ("@e", eid), ("@s", start), ("@t", end), ("@d", DateTime.Now));
            return id;
        }

        /// <summary>A plain form post (the pages' own AJAX calls), with the site's cookies.</summary>
        static async Task<string> Post(Site site, string path, params (string, string)[] fields)
        {
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }) { BaseAddress = new Uri(Site.BaseUrl) };
            var response = await client.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))));
            return await response.Content.ReadAsStringAsync();
        }

        static Dictionary<string, string> Form(params (string, string)[] fields) => fields.ToDictionary(f => f.Item1, f => f.Item2);

        #endregion

        [Fact]
        public async Task SignInRefusesWrongCaptchaAndDashboardIsBehindTheLogin()
        {
            var stranger = new Site();
            var login = await stranger.Get("sadmin/SysLogin.aspx");
            await stranger.Get("ValidateCode.aspx");
            var refused = await stranger.PostBack(login, "btnLogin", Form(("txtUser", "nobody"), ("txtPass", "x"), ("txtValid", "wrong!")));
            Assert.Contains("验证码输入失败", refused.Body);
            Assert.Contains("登陆超时", (await stranger.Get("sadmin/Dashboard.aspx")).Body);

            var tag = Tag();
            var site = Login();
            Use(Equipment(tag), User(tag), null, DateTime.Today.AddHours(9), DateTime.Today.AddHours(10));
            var dashboard = await site.Get("sadmin/Dashboard.aspx");
            Assert.Contains("用户" + tag, dashboard.Body);
            Assert.Contains("设备" + tag, dashboard.Body);
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + " 09:00", dashboard.Body);
        }

        [Fact]
        public async Task EquipmentCreateEditAndDelete()
        {
            var admin = Guid.NewGuid();
            var site = Login(admin, "a" + Tag(), "pw");
            var tag = Tag();
            var create = await site.Get("sysadmin/EquipmentCreate.aspx");
            var tooLong = await site.PostBack(create, "btnSubmit", Form(("txte_name", new string('长', 51)), ("ddlSaAdmin", admin.ToString()), ("txte_note", "n")));
            Assert.Contains("预约设备名称最多只能填写50个字符", tooLong.Body);

            var saved = await site.PostBack(create, "btnSubmit", Form(("txte_name", "显微镜" + tag), ("ddlSaAdmin", admin.ToString()), ("txt_min", "30"), ("txt_max", "240"),
                ("txt_before2", "1"), ("txt_before", "14"), ("txt_fee", "12.5"), ("txte_note", "光学"), ("chke_allow", "on"), ("date", "2030-01-02,2030-01-03")));
            Assert.EndsWith("/sysadmin/Equipment.aspx", saved.Url.AbsolutePath);
            var row = Db.Query("SELECT e_id, e_said, e_min, e_max, e_before, e_before2, e_fee, e_allow FROM SOLLAZO_Equipment WHERE e_name = @n", ("@n", "显微镜" + tag)).Rows[0];
            Assert.Equal((admin, 30, 240, 14, 1, 12.5m, true), ((Guid)row["e_said"], (int)row["e_min"], (int)row["e_max"], (int)row["e_before"], (int)row["e_before2"], (decimal)row["e_fee"], (bool)row["e_allow"]));
            var id = (Guid)row["e_id"];
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_UseDate WHERE ud_eid = @e", ("@e", id))));

            var edit = await site.Get("sysadmin/EquipmentEdit.aspx?id=" + id);
            await site.PostBack(edit, "btnSubmit", Form(("txte_name", "显微镜" + tag), ("ddlSaAdmin", admin.ToString()), ("txt_min", "30"), ("txt_max", "240"),
                ("txt_before2", ""), ("txt_before", ""), ("txt_fee", "20"), ("txte_note", "光学"), ("date", "2030-01-02"), ("udid", Db.Scalar("SELECT ud_id FROM SOLLAZO_UseDate WHERE ud_eid = @e AND ud_date = @d", ("@e", id), ("@d", new DateTime(2030, 1, 2))).ToString())));
            row = Db.Query("SELECT e_fee, e_allow, e_before FROM SOLLAZO_Equipment WHERE e_id = @e", ("@e", id)).Rows[0];
            Assert.Equal((20m, false, (object)DBNull.Value), ((decimal)row["e_fee"], (bool)row["e_allow"], row["e_before"]));

            Assert.Contains("显微镜" + tag, (await site.Get("sysadmin/Equipment.aspx?e_name=" + tag)).Body);
            Assert.Contains("\"state\":-1", (await site.Get("sysadmin/Equipment.aspx?did=" + id)).Body);
            var spare = Equipment(tag);
            Assert.Contains("\"state\":1", (await site.Get("sysadmin/Equipment.aspx?did=" + spare)).Body);
            Assert.Null(Db.Scalar("SELECT e_id FROM SOLLAZO_Equipment WHERE e_id = @e", ("@e", spare)));
        }

        [Fact]
        public async Task BookingReviewApproveRejectAndCancel()
        {
            var site = Login();
            var tag = Tag();
            Guid uid = User(tag), pid = Project(tag), withProject = Guid.NewGuid();
            // two bookings made on the PC page, which sets no project
            var s = new EquipmentUserTests.Setup();
            var user = await s.SignIn();
            var form = await user.Get("user/CreateBooking.aspx?be=" + s.Eq1);
            foreach (var note in new[] { "通过", "拒绝" })
            {
                await user.PostBack(form, "btnSubmit", Form(("txtb_stype", "0"), ("txtb_start", "2030-02-01 09:00"), ("txtb_end", "2030-02-01 10:00"), ("txtb_btime", "2"), ("txtb_note", note)));
            }
            Guid ok = (Guid)Db.Scalar("SELECT b_id FROM SOLLAZO_Booking WHERE b_uid = @u AND b_note = '通过'", ("@u", s.User)), no = (Guid)Db.Scalar("SELECT b_id FROM SOLLAZO_Booking WHERE b_uid = @u AND b_note = '拒绝'", ("@u", s.User));
            Db.Exec("INSERT INTO SOLLAZO_Booking(b_id,b_pid,b_uid,b_eid,b_note,b_stype,b_start,b_end,b_btime,b_tVerify,b_mVerify,b_cdate,b_udate) VALUES(@b,@p,@u,@e,'样品',0,@s,@t,60,1,-1,@d,@d)",
                ("@b", withProject), ("@p", pid), ("@u", uid), ("@e", s.Eq2), ("@s", new DateTime(2030, 2, 1, 9, 0, 0)), ("@t", new DateTime(2030, 2, 1, 10, 0, 0)), ("@d", DateTime.Now));
            Assert.Equal(2, Regex(await site.Get("sadmin/Booking/BookingNotAudit.aspx?u_name=" + s.Tag), "BookingAudit.aspx\\?id="));
            Assert.Contains("显微镜" + s.Tag, (await site.Get("sysadmin/BookingAudit.aspx?id=" + ok)).Body);

            var approved = await Post(site, "sysadmin/BookingAudit.aspx?id=" + ok, ("hfbid", ok.ToString()), ("hfauditType", "1"), ("bu", "0,1"),
                ("st0", "2030-02-01 09:00"), ("et0", "2030-02-01 10:00"), ("st1", "2030-02-02 09:00"), ("et1", "2030-02-02 09:30"));
            Assert.Contains("\"state\":1", approved);
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_EquipmentUse WHERE eu_bid = @b AND eu_uid = @u AND eu_pid IS NULL", ("@b", ok), ("@u", s.User))));
            Assert.Equal(2, Regex(await site.Get("sysadmin/EquipmentUse.aspx?u_user=" + s.Tag), "del\\('"));
            Assert.Contains("\"state\":1", await Post(site, "sysadmin/BookingAudit.aspx?id=" + withProject, ("hfbid", withProject.ToString()), ("hfauditType", "1"), ("bu", "0"), ("st0", "2030-02-01 09:00"), ("et0", "2030-02-01 10:00")));
            Assert.Equal(pid, Db.Scalar("SELECT eu_pid FROM SOLLAZO_EquipmentUse WHERE eu_bid = @b", ("@b", withProject)));
            var again = await Post(site, "sysadmin/BookingAudit.aspx?id=" + ok, ("hfbid", ok.ToString()), ("hfauditType", "0"), ("bu", "0"), ("txtNotVerifyNote", "x"));
            Assert.Contains("该申请预约已审核", again);

            var overlap = await Post(site, "sysadmin/BookingAudit.aspx?id=" + no, ("hfbid", no.ToString()), ("hfauditType", "1"), ("bu", "0"), ("st0", "2030-02-01 09:30"), ("et0", "2030-02-01 10:30"));
            Assert.Contains("重叠", overlap);
            Assert.Contains("\"state\":1", await Post(site, "sysadmin/BookingAudit.aspx?id=" + no, ("hfbid", no.ToString()), ("hfauditType", "0"), ("bu", "0"), ("txtNotVerifyNote", "设备检修")));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT b_mVerify FROM SOLLAZO_Booking WHERE b_id = @b", ("@b", no))));

            Assert.Contains("已审核通过预约申请", (await site.Get("sysadmin/BookingAuditComplete.aspx?id=" + ok)).Body);
            Assert.Contains("设备检修", (await site.Get("sysadmin/BookingAuditComplete.aspx?id=" + no)).Body);
            Assert.Contains("2030-02-02 09:00 至 2030-02-02 09:30", (await site.Get("sysadmin/BookingDetails.aspx?id=" + ok)).Body);
            Assert.Equal(1, Regex(await site.Get("sysadmin/Booking.aspx?state=0&u_name=" + s.Tag), "BookingDetails.aspx\\?id=" + no));
            Assert.Contains("删除预约成功", (await site.Get("sadmin/Booking/BookingCancel.aspx?id=" + ok)).Body);
            Assert.Null(Db.Scalar("SELECT eu_id FROM SOLLAZO_EquipmentUse WHERE eu_bid = @b", ("@b", ok)));
        }

        [Fact]
        public async Task EquipmentUseEntrySearchAndDelete()
        {
            var site = Login();
            var tag = Tag();
            Guid eid = Equipment(tag), uid = User(tag), pid = Project(tag);
            var create = await site.Get("sysadmin/EquipmentUseCreate.aspx");
            var fields = Form(("hfCurrentUser", uid.ToString()), ("ddleu_eid", eid.ToString()), ("ddl_pid", pid.ToString()), ("bu", "0,1"),
                ("st0", "2030-03-01 09:00"), ("et0", "2030-03-01 10:00"), ("st1", "2030-03-02 09:00"), ("et1", "2030-03-02 11:00"));
            Assert.EndsWith("/sysadmin/EquipmentUseCreateCompelete.aspx", (await site.PostBack(create, "btnSubmit", fields)).Url.AbsolutePath);
            fields["ddl_pid"] = "";
            Assert.Contains("重叠", (await site.PostBack(create, "btnSubmit", fields)).Body);
            var search = await site.Get("sadmin/Equipment/Equipment_UseSearch.aspx");
            var byProject = await site.PostBack(search, "Btn", Form(("txt_start", ""), ("txt_end", ""), ("ddlproject", pid.ToString()), ("ddluser", ""), ("ddlgroup", "3")));
            Assert.Contains("课题" + tag + "</td><td>2</td><td>3.0</td>", byProject.Body);

            var list = await site.Get("sysadmin/EquipmentUse.aspx?u_user=" + tag);
            Assert.Equal(2, Regex(list, "del\\('"));
            Assert.Equal(0, Regex(await site.Get("sysadmin/EquipmentUse.aspx?u_user=" + tag + "&eid=" + Guid.NewGuid()), "del\\('"));
            var ids = Db.Query("SELECT eu_id FROM SOLLAZO_EquipmentUse WHERE eu_uid = @u", ("@u", uid)).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
            Assert.Contains("\"state\":1", (await site.Get("sysadmin/EquipmentUse.aspx?did=" + ids[0])).Body);
            Assert.Contains("共删除1项", (await site.Get("sysadmin/EquipmentUse.aspx?dlist=" + ids[1])).Body);
        }

        [Fact]
        public async Task UsageStatisticsAndHoursByUser()
        {
            var site = Login();
            var tag = Tag();
            Guid eid = Equipment(tag), uid = User(tag), pid = Project(tag);
            Use(eid, uid, pid, new DateTime(2030, 4, 1, 9, 0, 0), new DateTime(2030, 4, 1, 10, 0, 0));
            Use(eid, uid, null, new DateTime(2030, 4, 2, 9, 0, 0), new DateTime(2030, 4, 2, 11, 0, 0));
            Assert.Matches("设备" + tag + "</td><td>2</td><td>3.0</td>", (await site.Get("sysadmin/Equipment/UseStatistics.aspx")).Body);

            var search = await site.Get("sadmin/Equipment/Equipment_UseSearch.aspx");
            var byEquipment = await site.PostBack(search, "Btn", Form(("txt_start", "2030-04-01"), ("txt_end", "2030-04-01"), ("ddlproject", ""), ("ddluser", uid.ToString()), ("ddlgroup", "1")));
            Assert.Contains("设备" + tag + "</td><td>1</td><td>1.0</td>", byEquipment.Body);
            var byProject = await site.PostBack(search, "Btn", Form(("txt_start", ""), ("txt_end", ""), ("ddlproject", pid.ToString()), ("ddluser", ""), ("ddlgroup", "3")));
            Assert.Contains("课题" + tag + "</td><td>1</td><td>1.0</td>", byProject.Body);
        }

        [Fact]
        public async Task ProjectsListEditAndDelete()
        {
            var site = Login();
            var tag = Tag();
            var pid = Project(tag);
            Assert.Contains("课题" + tag, (await site.Get("sadmin/Booking/Project.aspx?name=" + tag)).Body);
            var edit = await site.Get("sadmin/Booking/ProjectEdit.aspx?id=" + pid);
            Assert.Contains("最多只能填写50个字符", (await site.PostBack(edit, "btnSubmit", Form(("txte_name", new string('课', 51)), ("txte_note", "x")))).Body);
            var saved = await site.PostBack(edit, "btnSubmit", Form(("txte_name", "新课题" + tag), ("txte_note", "新内容")));
            Assert.Equal("/sadmin/Booking/Project.aspx", saved.Url.AbsolutePath);
            Assert.Contains("新课题" + tag, saved.Body);
            Assert.Contains("\"state\":1", (await site.Get("sadmin/Booking/Project.aspx?did=" + pid)).Body);
            Assert.Null(Db.Scalar("SELECT p_id FROM SOLLAZO_Project WHERE p_id = @p", ("@p", pid)));
        }

        [Fact]
        public async Task BookingUsersQueryEditDenyLoginAndDelete()
        {
            var site = Login();
            var tag = Tag();
            var uid = User(tag);
            Assert.Contains("u" + tag, (await site.Get("sysadmin/User.aspx?u_name=" + tag)).Body);
            var found = await site.Get("sadmin/User/UserQuery.aspx?search=u" + tag);
            Assert.Equal("/sadmin/User/UserDetails.aspx", found.Url.AbsolutePath);

            var edit = await site.Get("sysadmin/UserEdit.aspx?id=" + uid);
            Assert.Contains("手机号码最多只能填写50个字符", (await site.PostBack(edit, "btnSubmit", Form(("txtu_name", "x"), ("txtu_phone", new string('1', 51)), ("chku_sex", "女"), ("txtu_note", ""), ("chku_islogin", "on")))).Body);
            var saved = await site.PostBack(edit, "btnSubmit", Form(("txtu_name", "改名" + tag), ("txtu_phone", "13911112222"), ("chku_sex", "女"), ("txtu_note", "已毕业")));
            Assert.Equal("/sysadmin/User.aspx", saved.Url.AbsolutePath);
            var details = (await site.Get("sadmin/User/UserDetails.aspx?id=" + uid)).Body;
            Assert.Contains("改名" + tag, details);
            Assert.Contains("禁止登陆", details);
            Assert.Contains("\"state\":1", (await site.Get("sysadmin/User.aspx?did=" + uid)).Body);
        }

        [Fact]
        public async Task AdminAccountsCreateResetPasswordAndDelete()
        {
            var me = Guid.NewGuid();
            var site = Login(me, "a" + Tag(), "pw");
            var tag = Tag();
            var create = await site.Get("sadmin/User/AdminCreate.aspx");
            var fields = Form(("txtu_name", "新管理员" + tag), ("txtu_user", "n" + tag), ("txtu_pass", "pw1"), ("txtu_pass2", "pw1"), ("txtu_phone", "13800001111"), ("txtu_note", ""));
            Assert.Equal("/sadmin/User/Admin.aspx", (await site.PostBack(create, "btnSubmit", fields)).Url.AbsolutePath);
            Assert.Contains("已存在相同用户名的管理员", (await site.PostBack(create, "btnSubmit", fields)).Body);
            var id = (Guid)Db.Scalar("SELECT sa_id FROM SOLLAZO_SystemAdmin WHERE sa_user = @u", ("@u", "n" + tag));
            Assert.Contains("新管理员" + tag, (await site.Get("sadmin/User/Admin.aspx?u_name=" + tag)).Body);

            var reset = await site.Get("sadmin/User/AdminEditPass.aspx?id=" + id);
            await site.PostBack(reset, "btnSubmit", Form(("txtu_user", "m" + tag), ("txtu_pass", "pw2"), ("txtu_pass2", "pw2")));
            Assert.Equal(Site.Encrypt("pw2", Site.PassKey), Db.Scalar("SELECT sa_pass FROM SOLLAZO_SystemAdmin WHERE sa_user = @u", ("@u", "m" + tag)));

            Assert.Contains("不能删除当前管理员", (await site.Get("sadmin/User/Admin.aspx?did=" + me)).Body);
            Assert.Contains("\"state\":1", (await site.Get("sadmin/User/Admin.aspx?did=" + id)).Body);
        }

        [Fact]
        public async Task MyLoginPasswordAndRecoveryQuestion()
        {
            var me = Guid.NewGuid();
            var user = "a" + Tag();
            var site = Login(me, user, "old", "我的城市", "北京");
            var update = await site.Get("sysadmin/UpdatePass.aspx");
            var change = Form(("txtoldUser", user), ("txtoldPass", "wrong"), ("txtt_user", user + "x"), ("txtt_pass", "new"), ("txtt_pass2", "new"));
            Assert.Contains("当前用户名和密码错误", (await site.PostBack(update, "btnSubmit", change)).Body);
            change["txtoldPass"] = "old";
            Assert.Contains("修改成功", (await site.PostBack(update, "btnSubmit", change)).Body);
            Assert.Equal(Site.Encrypt("new", Site.PassKey), Db.Scalar("SELECT sa_pass FROM SOLLAZO_SystemAdmin WHERE sa_user = @u", ("@u", user + "x")));

            var question = await site.Get("sadmin/Question.aspx");
            Assert.Contains("我的城市", question.Body);
            Assert.Contains("旧提问回答错误", (await site.PostBack(question, "btnSubmit", Form(("txtOldAnswer", "上海"), ("txtNewQuestion", "我的小学"), ("txtNewAnswer", "实验小学")))).Body);
            Assert.Contains("已成功修改", (await site.PostBack(question, "btnSubmit", Form(("txtOldAnswer", "北京"), ("txtNewQuestion", "我的小学"), ("txtNewAnswer", "实验小学")))).Body);
            Assert.Equal("实验小学", Db.Scalar("SELECT sa_answer FROM SOLLAZO_SystemAdmin WHERE sa_id = @id", ("@id", me)));

            // an admin made on AdminCreate has no question yet: the empty current answer is the right one, and nothing requires it
            await site.PostBack(await site.Get("sadmin/User/AdminCreate.aspx"), "btnSubmit", Form(("txtu_name", "新" + user), ("txtu_user", "n" + user), ("txtu_pass", "pw"), ("txtu_pass2", "pw"), ("txtu_phone", "13800001111"), ("txtu_note", "")));
            var added = Site.AsAdmin((Guid)Db.Scalar("SELECT sa_id FROM SOLLAZO_SystemAdmin WHERE sa_user = @u", ("@u", "n" + user)));
            var first = await added.PostBack(await added.Get("sadmin/Question.aspx"), "btnSubmit", Form(("txtOldAnswer", ""), ("txtNewQuestion", "我的城市"), ("txtNewAnswer", "北京")));
            Assert.Contains("已成功修改", first.Body);
            Assert.DoesNotContain("请填写当前回答", first.Body);
            Assert.Equal("我的城市", Db.Scalar("SELECT sa_question FROM SOLLAZO_SystemAdmin WHERE sa_user = @u", ("@u", "n" + user)));
        }

        static int Regex(Page page, string pattern) => System.Text.RegularExpressions.Regex.Matches(page.Body, pattern).Count;
    }
}
