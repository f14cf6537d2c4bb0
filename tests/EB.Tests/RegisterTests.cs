using Xunit;

namespace EB.Tests
{
    /// <summary>Product registration (the licence client always refuses) and admin password recovery.</summary>
    public class RegisterTests
    {
        static string Phone() => "139" + Random.Shared.Next(0, 100000000).ToString("D8");

        static string User() => "reg" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static void AddAdmin(string user, string phone, string question, string answer)
        {
            Db.Exec("INSERT INTO SOLLAZO_SystemAdmin(sa_id,sa_user,sa_pass,sa_name,sa_note,sa_question,sa_answer,sa_phone,sa_cdate,sa_udate) " +
                "VALUES(@id,@u,'old',@u,'',@q,@a,@p,@d,@d)",
                ("@id", Guid.NewGuid()), ("@u", user), ("@q", question), ("@a", answer), ("@p", phone), ("@d", DateTime.Now));
        }

        static Dictionary<string, string> Form(string user, string phone) => new Dictionary<string, string>
        {
            ["TxtCustName"] = "测试单位", ["TxtContacts"] = "李工", ["TxtQQ"] = "10001", ["TxtTelePhone"] = phone,
            ["TxtEmail"] = "li@localhost", ["txtt_user"] = user, ["txtt_pass"] = "pw", ["txtNewQuestion"] = "问题", ["txtNewAnswer"] = "答案",
        };

        [Fact]
        public async Task RegistrationIsRefusedAndRemovesTheAdminItCreated()
        {
            string takenUser = User(), takenPhone = Phone();
            AddAdmin(takenUser, takenPhone, "q", "a");
            var site = new Site();
            var page = await site.Get("regsiter/Register.aspx");
            Assert.Contains("软件未获授权", page.Body);

            page = await site.PostBack(page, "btnSubmit", Form(takenUser, Phone()));
            Assert.Contains("用户名已存在，请重新填写！", page.Body);
            page = await site.PostBack(page, "btnSubmit", Form(User(), takenPhone));
            Assert.Contains("该手机号码已存在，请重新填写！", page.Body);

            var user = User();
            page = await site.PostBack(page, "btnSubmit", Form(user, Phone()));
            Assert.Contains("注册失败", page.Body);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_SystemAdmin WHERE sa_user=@u", ("@u", user))));

            page = await site.Get("regsiter/RegisterComplete.aspx");
            Assert.Contains("授权状态：授权服务器无法连接", page.Body);
        }

        [Fact]
        public async Task PasswordRecoveryAsksTheQuestionThenSetsTheNewLogin()
        {
            string user = User(), phone = Phone();
            AddAdmin(user, phone, "宠物的名字？", "旺财");
            var site = new Site();
            var page = await site.PostBack(await site.Get("regsiter/RPUser.aspx"), "btnSubmit", new Dictionary<string, string> { ["txtPhone"] = Phone() });
            Assert.Contains("手机号码没有对应的账号！", page.Body);
            var admin = Db.Scalar("SELECT sa_id FROM SOLLAZO_SystemAdmin WHERE sa_phone=@p", ("@p", phone));
            Assert.DoesNotContain("txtt_pass", (await site.Get($"regsiter/RetrievePass.aspx?id={admin}")).Body);

            page = await site.PostBack(await site.Get("regsiter/RPUser.aspx"), "btnSubmit", new Dictionary<string, string> { ["txtPhone"] = phone });
            Assert.Contains("宠物的名字？", page.Body);
            page = await site.PostBack(page, "btnSubmit", new Dictionary<string, string> { ["txtOldAnswer"] = "不对" });
            Assert.Contains("密码提问失败！", page.Body);
            page = await site.PostBack(page, "btnSubmit", new Dictionary<string, string> { ["txtOldAnswer"] = "旺财" });
            page = await site.PostBack(page, "btnUpdate", new Dictionary<string, string> { ["txtt_user"] = user + "n", ["txtt_pass"] = "新密码" });
            Assert.Contains("密码已重置", page.Body);

            var row = Db.Query("SELECT sa_user, sa_pass FROM SOLLAZO_SystemAdmin WHERE sa_phone=@p", ("@p", phone)).Rows[0];
            Assert.Equal(user + "n", row["sa_user"]);
            Assert.NotEqual("old", row["sa_pass"]);
        }
    }
}
