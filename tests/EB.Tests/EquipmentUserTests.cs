using Xunit;

namespace EB.Tests
{
    /// <summary>Equipment booking for users: BKLogin, user/ and weixin/, one test per job.</summary>
    public class EquipmentUserTests
    {
        /// <summary>Rows a test needs: a user (password "pw"), the admin in charge, two bookable pieces of equipment and a project.</summary>
        internal sealed class Setup
        {
            public readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            public readonly Guid User = Guid.NewGuid(), Admin = Guid.NewGuid(), Eq1 = Guid.NewGuid(), Eq2 = Guid.NewGuid(), Project = Guid.NewGuid();

            public Setup(bool canLogin = true)
            {
                Db.Exec($"INSERT INTO SOLLAZO_User (u_id,u_user,u_pass,u_name,u_phone,u_sex,u_note,u_islogin,u_cdate,u_udate) VALUES ('{User}','u{Tag}','pw','张{Tag}','13800000000','男','',{(canLogin ? 1 : 0)},GETDATE(),GETDATE())");
                Db.Exec($"INSERT INTO SOLLAZO_SystemAdmin (sa_id,sa_user,sa_pass,sa_name,sa_note,sa_phone,sa_question,sa_answer,sa_cdate,sa_udate) VALUES ('{Admin}','a{Tag}','x','管理员{Tag}','','13900000000','q','a',GETDATE(),GETDATE())");
                foreach (var (id, name) in new[] { (Eq1, "显微镜" + Tag), (Eq2, "离心机" + Tag) })
                {
                    Db.Exec($"INSERT INTO SOLLAZO_Equipment (e_id,e_name,e_note,e_allow,e_said,e_min,e_max,e_cdate,e_udate) VALUES ('{id}','{name}','说明{Tag}',1,'{Admin}',30,240,GETDATE(),GETDATE())");
                }
                Db.Exec($"INSERT INTO SOLLAZO_Project (p_id,p_name,p_content) VALUES ('{Project}','项目{Tag}','课题内容{Tag}')");
            }

            /// <summary>Signs the user in through the phone login (the PC login has a captcha).</summary>
            public async Task<Site> SignIn()
            {
                var site = new Site();
                var page = await site.Get("weixin/Login.aspx");
                page = await site.PostBack(page, "btnSubmit", new Dictionary<string, string> { ["txtUser"] = "u" + Tag, ["txtPass"] = "pw" });
                Assert.EndsWith("/weixin/EquipmentSelect.aspx", page.Url.AbsolutePath);
                return site;
            }
        }

        static Dictionary<string, string> Fields(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2)
            {
                d[kv[i]] = kv[i + 1];
            }
            return d;
        }

        [Fact]
        public async Task PcLoginRefusesEmptyOrWrongCaptchaAndSignsOut()
        {
            var s = new Setup();
            var site = new Site();
            var page = await site.Get("BKLogin.aspx");
            var empty = await site.PostBack(page, "btnSubmit", Fields("txtUser", "u" + s.Tag, "txtPass", "pw", "txtValid", ""));
            Assert.Contains("请填写验证码 ！", empty.Body);
            await site.Get("ValidateCode.aspx");
            var wrong = await site.PostBack(page, "btnSubmit", Fields("txtUser", "u" + s.Tag, "txtPass", "pw", "txtValid", "0000"));
            Assert.Contains("验证码输入失败", wrong.Body);

            var user = await s.SignIn();
            Assert.Contains("张" + s.Tag, (await user.Get("user/Main.aspx")).Body);
            await user.Get("BKLogin.aspx?e=u");
            Assert.Contains("/weixin/Login.aspx", (await user.Get("user/Main.aspx")).Body);
        }

        [Fact]
        public async Task PhoneLoginRefusesBadPasswordAndBarredUserAndRemembersMe()
        {
            var s = new Setup();
            var barred = new Setup(canLogin: false);
            var site = new Site();
            var page = await site.Get("weixin/Login.aspx");
            Assert.Contains("用户名或密码错误登录失败", (await site.PostBack(page, "btnSubmit", Fields("txtUser", "u" + s.Tag, "txtPass", "bad"))).Body);
            Assert.Contains("您已被禁止登陆", (await site.PostBack(page, "btnSubmit", Fields("txtUser", "u" + barred.Tag, "txtPass", "pw"))).Body);
            var done = await site.PostBack(page, "btnSubmit", Fields("txtUser", "u" + s.Tag, "txtPass", "pw", "cbLogin", "on"));
            Assert.EndsWith("/weixin/EquipmentSelect.aspx", done.Url.AbsolutePath);

            // a new visit carrying only the remembered cookies signs in by itself
            var again = new Site();
            foreach (System.Net.Cookie c in site.Cookies.GetCookies(new Uri(Site.BaseUrl)))
            {
                if (c.Name == "SaveUser" || c.Name == "SavePass")
                {
                    again.Cookies.Add(c);
                }
            }
            Assert.EndsWith("/weixin/EquipmentSelect.aspx", (await again.Get("weixin/Login.aspx")).Url.AbsolutePath);
        }

        [Fact]
        public async Task PcBookingChecksTimesAndOverlap()
        {
            var s = new Setup();
            Db.Exec($"INSERT INTO SOLLAZO_EquipmentUse (eu_id,eu_eid,eu_start,eu_end,eu_cdate,eu_edate) VALUES ('{Guid.NewGuid()}','{s.Eq1}','2031-05-01 09:00','2031-05-01 12:00',GETDATE(),GETDATE())");
            var site = await s.SignIn();
            var list = await site.Get("user/EquipmentSelect.aspx?rows=1000");
            Assert.Contains("离心机" + s.Tag, list.Body);
            Assert.Contains("CreateBooking.aspx?be=" + s.Eq1, list.Body);

            var form = await site.Get("user/CreateBooking.aspx?be=" + s.Eq1);
            Assert.Contains("显微镜" + s.Tag, form.Body);
            var noTime = await site.PostBack(form, "btnSubmit", Fields("txtb_stype", "0", "txtb_start", "", "txtb_end", "", "txtb_btime", "2", "txtb_note", "n"));
            Assert.Contains("请填写指定预约的时间", noTime.Body);
            var overlap = await site.PostBack(form, "btnSubmit", Fields("txtb_stype", "0", "txtb_start", "2031-05-01 11:00", "txtb_end", "2031-05-01 13:00", "txtb_btime", "2", "txtb_note", "n"));
            Assert.Contains("分配时间和现有时间重叠", overlap.Body);
            var ok = await site.PostBack(form, "btnSubmit", Fields("txtb_stype", "0", "txtb_start", "2031-05-01 13:00", "txtb_end", "2031-05-01 15:00", "txtb_btime", "2", "txtb_note", "做实验" + s.Tag));
            Assert.EndsWith("/user/Booking.aspx", ok.Url.AbsolutePath);
            Assert.Contains("做实验" + s.Tag, ok.Body);
            // "admin allocates" needs no times
            var free = await site.PostBack(form, "btnSubmit", Fields("txtb_stype", "2", "txtb_start", "", "txtb_end", "", "txtb_btime", "3", "txtb_note", "n"));
            Assert.EndsWith("/user/Booking.aspx", free.Url.AbsolutePath);
            Assert.Equal("2", Db.Scalar($"SELECT COUNT(*) FROM SOLLAZO_Booking WHERE b_uid='{s.User}'").ToString());
        }

        [Fact]
        public async Task PhoneBookingSavesProjectAndTimeSlots()
        {
            var s = new Setup();
            var site = await s.SignIn();
            var list = await site.Get("weixin/EquipmentSelect.aspx?rows=1000");
            Assert.Contains("CreateBooking.aspx?be=" + s.Eq2, list.Body);
            var form = await site.Get("weixin/CreateBooking.aspx?be=" + s.Eq2);
            Assert.Contains("管理员" + s.Tag, form.Body);
            Assert.Contains("最长预约时间：240分钟", form.Body);
            Assert.Contains("课题内容" + s.Tag, (await site.Get("weixin/CreateBooking.aspx?pid=" + s.Project)).Body);

            var ok = await site.PostBack(form, "btnSubmit", Fields("ddl_pid", s.Project.ToString(), "txtb_stype", "0", "txtb_btime", "2", "txtb_note", "手机" + s.Tag,
                "bu", "0,1", "st0", "2031-06-01 09:00", "ed0", "2031-06-01 10:00", "st1", "2031-06-02 09:00", "ed1", "2031-06-02 10:00"));
            Assert.EndsWith("/weixin/Booking.aspx", ok.Url.AbsolutePath);
            Assert.Contains("手机" + s.Tag, ok.Body);
            Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM SOLLAZO_BookingTime INNER JOIN SOLLAZO_Booking ON bt_bid=b_id WHERE b_uid='{s.User}' AND b_pid='{s.Project}'").ToString());
            // "admin allocates" needs no times
            var free = await site.PostBack(form, "btnSubmit", Fields("ddl_pid", s.Project.ToString(), "txtb_stype", "2", "txtb_btime", "3", "txtb_note", "n"));
            Assert.EndsWith("/weixin/Booking.aspx", free.Url.AbsolutePath);
            Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM SOLLAZO_Booking WHERE b_uid='{s.User}' AND b_stype=2").ToString());
        }

        [Fact]
        public async Task MyBookingsListDetailsAndWithdraw()
        {
            var s = new Setup();
            var other = new Setup();
            Guid pending = Guid.NewGuid(), refused = Guid.NewGuid(), foreign = Guid.NewGuid();
            Db.Exec($"INSERT INTO SOLLAZO_Booking (b_id,b_uid,b_eid,b_note,b_stype,b_start,b_end,b_btime,b_tVerify,b_mVerify,b_cdate,b_udate) VALUES ('{pending}','{s.User}','{s.Eq1}','待审{s.Tag}',0,'2031-07-01 09:00','2031-07-01 10:00',1,1,-1,GETDATE(),GETDATE())");
            Db.Exec($"INSERT INTO SOLLAZO_Booking (b_id,b_uid,b_eid,b_note,b_stype,b_btime,b_tVerify,b_mVerify,b_mVerifyNote,b_cdate,b_udate) VALUES ('{refused}','{s.User}','{s.Eq2}','被拒{s.Tag}',2,1,1,0,'不符合要求{s.Tag}',GETDATE(),GETDATE())");
            Db.Exec($"INSERT INTO SOLLAZO_Booking (b_id,b_uid,b_eid,b_note,b_stype,b_btime,b_tVerify,b_mVerify,b_cdate,b_udate) VALUES ('{foreign}','{other.User}','{other.Eq1}','别人的',2,1,1,-1,GETDATE(),GETDATE())");
            var site = await s.SignIn();

            var main = await site.Get("user/Main.aspx");
            Assert.Contains("待审" + s.Tag, main.Body);
            Assert.DoesNotContain("被拒" + s.Tag, main.Body);
            Assert.DoesNotContain("别人的", main.Body);

            Assert.Contains("信息已不存在！", (await site.Get("user/BookingDetails.aspx?id=" + foreign)).Body);
            var details = await site.Get("user/BookingDetails.aspx?id=" + refused);
            Assert.Contains("审核失败", details.Body);
            Assert.Contains("不符合要求" + s.Tag, details.Body);
            var deleted = await site.PostBack(details, null, Fields("__EVENTTARGET", "lbDelete"));
            Assert.EndsWith("/user/DeleteComplete.aspx", deleted.Url.AbsolutePath);
            Assert.Contains("该预约已删除", (await site.Get("weixin/DeleteComplete.aspx")).Body);

            Assert.Contains("\"state\":-1", (await site.Get("user/Main.aspx?did=" + foreign)).Body);
            Assert.Contains("\"state\":1", (await site.Get("user/Main.aspx?did=" + pending)).Body);
            Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM SOLLAZO_Booking WHERE b_id IN ('{pending}','{refused}','{foreign}')").ToString());
        }

        [Fact]
        public async Task MyAccountUpdatesProfileAndRefusesTakenLoginName()
        {
            var s = new Setup();
            var other = new Setup();
            var site = await s.SignIn();
            var profile = await site.Get("user/UpdateUser.aspx");
            Assert.Contains("13800000000", profile.Body);
            var saved = await site.PostBack(profile, "btnSubmit", Fields("txtu_name", "李" + s.Tag, "txtu_phone", "13700000000", "chku_sex", "女", "txtu_note", "备注"));
            Assert.Contains("保存成功", saved.Body);
            Assert.Equal("李" + s.Tag, Db.Scalar($"SELECT u_name FROM SOLLAZO_User WHERE u_id='{s.User}'").ToString());

            var pass = await site.Get("user/UpdatePass.aspx");
            var taken = await site.PostBack(pass, "btnSubmit", Fields("txtu_user", "u" + other.Tag, "txtu_pass", "new", "txtu_pass2", "new"));
            Assert.Contains("用户名已存在", taken.Body);
            var ok = await site.PostBack(pass, "btnSubmit", Fields("txtu_user", "n" + s.Tag, "txtu_pass", "new", "txtu_pass2", "new"));
            Assert.Contains("密码修改成功", ok.Body);
            Assert.Equal("new", Db.Scalar($"SELECT u_pass FROM SOLLAZO_User WHERE u_user='n{s.Tag}'").ToString());
        }
    }
}
