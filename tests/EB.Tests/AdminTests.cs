using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Xunit;

namespace EB.Tests
{
    /// <summary>
    /// Meeting-room administration (admin/, sys/): one test per job, signed in behind the licence gate
    /// with an admin row of the test's own and the login cookie as EvmeTix.CookieEncrypt writes it.
    /// </summary>
    public class AdminTests
    {
        const string Saved = "window.parent.reload();";

        static string U() => Guid.NewGuid().ToString("N")[..8];

        /// <summary>A browser signed in as a new system admin.</summary>
        static Site Admin()
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_SystemAdmin(sa_id,sa_user,sa_pass,sa_name,sa_note,sa_question,sa_answer,sa_phone,sa_cdate,sa_udate) VALUES(@id,@u,@p,'测试','','','','',GETDATE(),GETDATE())",
                ("@id", id), ("@u", "a" + U()), ("@p", Site.Encrypt("pw", Site.PassKey)));
            return Site.AsAdmin(id);
        }

        /// <summary>Opens a form page and submits it with btnSubmit; returns the answer.</summary>
        static async Task<string> Submit(Site site, string url, Dictionary<string, string> fields)
        {
            return (await site.PostBack(await site.Get(url), "btnSubmit", fields)).Body;
        }

        static Guid Id(string sql, params (string, object)[] p) => (Guid)Db.Scalar(sql, p);

        static Guid NewDepartment(string name)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Department(d_id,d_name,d_initials,d_note,d_cdate,d_udate) VALUES(@id,@n,'','',GETDATE(),GETDATE())", ("@id", id), ("@n", name));
            return id;
        }

        static Guid NewRoom(Guid depart, string name)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Room(r_id,r_did,r_name,r_size,r_maxNumber,r_position,r_note,r_disable,r_bespeak,r_cdate,r_udate) VALUES(@id,@d,@n,10,5,'','',0,0,GETDATE(),GETDATE())",
                ("@id", id), ("@d", depart), ("@n", name));
            return id;
        }

        static void NewMeeting(Guid room, string name, DateTime start)
        {
            var emp = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Employee(ee_id,ee_name,ee_job,ee_phone,ee_email,ee_user,ee_pass,ee_note,ee_initials,ee_notAllowLogin,ee_bespeak,ee_role,ee_cdate,ee_udate) VALUES(@id,@n,'','','',@n,'','','',0,0,0,GETDATE(),GETDATE())",
                ("@id", emp), ("@n", "e" + U()));
            Db.Exec("INSERT INTO SOLLAZO_Meeting(m_id,m_MeetingName,m_initials,m_rid,m_buid,m_startDate,m_endDate,m_note,m_cdate,m_udate) VALUES(@id,@n,'',@r,@e,@s,@t,'',GETDATE(),GETDATE())",
                ("@id", Guid.NewGuid()), ("@n", name), ("@r", room), ("@e", emp), ("@s", start), ("@t", start.AddMinutes(90)));
        }

        [Fact]
        public async Task SignInEndsInTheLicenceRefusalAndSignOutClearsTheCookie()
        {
            var site = new Site();
            var login = await site.Get("admin/SysLogin.aspx");
            // Visitors (each with a session of their own) drawing captchas at the same moment each get one.
            foreach (var captcha in await Task.WhenAll(Enumerable.Range(0, 20).Select(i => new HttpClient().GetAsync(Site.BaseUrl + "ValidateCode.aspx"))))
            {
                Assert.Equal("image/png", captcha.Content.Headers.ContentType.MediaType);
            }
            var answer = await site.PostBack(login, "btnLogin", new Dictionary<string, string> { ["txtUser"] = "admin", ["txtPass"] = "pw", ["txtValid"] = "ABCD" });
            Assert.Contains("alert('授权服务器无法连接，软件未获授权！')", answer.Body);

            var admin = Admin();
            Assert.Contains("会议室管理", (await admin.Get("admin/Home.aspx")).Body);
            await admin.Get("admin/SysLogin.aspx?e=1");
            Assert.Contains("/admin/SysLogin.aspx?e=s", (await admin.Get("admin/Home.aspx")).Body);
        }

        [Fact]
        public async Task HomeShowsTheComingMeetingsAndRoomUse()
        {
            var room = "R" + U();
            var name = "M" + U();
            NewMeeting(NewRoom(NewDepartment("D" + U()), room), name, DateTime.Today.AddDays(1).AddHours(9));
            var body = (await Admin().Get("admin/Home.aspx")).Body;
            Assert.Contains("<td>" + name + "</td><td>" + room + "</td>", body);
            Assert.Contains("'" + room + "'", body);
            Assert.Matches(@"v = \[[^\]]*1\.5", body);
        }

        [Fact]
        public async Task BookingRulesAreReadAndSaved()
        {
            var site = Admin();
            var old = Enumerable.Range(1, 4).Select(i => (string)Db.Scalar("SELECT c_value FROM SOLLAZO_Config WHERE c_id=@i", ("@i", i))).ToArray();
            var page = await site.Get("admin/SOLLAZO/Config.aspx");
            Assert.Contains("value=\"" + old[0] + "\" name=\"txtydStart\"", page.Body);
            // the same numbers with a leading zero: saved as typed, read the same by the booking pages running beside this test
            var names = new[] { "txtydStart", "txtydEnd", "txtMaxBDate", "txtInterval" };
            try
            {
                var answer = await site.PostBack(page, "btnSubmit", names.Select((n, i) => (n, "0" + old[i])).ToDictionary(x => x.n, x => x.Item2));
                Assert.Contains("已成功设置！", answer.Body);
                Assert.Equal("0" + old[3], Db.Scalar("SELECT c_value FROM SOLLAZO_Config WHERE c_id=4"));
            }
            finally
            {
                for (int i = 0; i < 4; i++)
                {
                    Db.Exec("UPDATE SOLLAZO_Config SET c_value=@v WHERE c_id=@i", ("@v", old[i]), ("@i", i + 1));
                }
            }
        }

        [Fact]
        public async Task DepartmentsAreAddedWithInitialsMovedAndDeleted()
        {
            var site = Admin();
            var u = U();
            Assert.Contains(Saved, await Submit(site, "admin/Department/Department_Add.aspx", new() { ["txtParent"] = "", ["txtd_name"] = "总部" + u, ["txtd_note"] = "" }));
            Assert.Contains(Saved, await Submit(site, "admin/Department/Department_Add.aspx", new() { ["txtParent"] = "", ["txtd_name"] = "分部" + u, ["txtd_note"] = "" }));
            var top = Db.Query("SELECT d_id,d_index,d_initials,d_parent FROM SOLLAZO_Department WHERE d_name=@n", ("@n", "总部" + u)).Rows[0];
            Assert.Equal("ZB", top["d_initials"]);
            Assert.Equal(DBNull.Value, top["d_parent"]);
            var second = Id("SELECT d_id FROM SOLLAZO_Department WHERE d_name=@n", ("@n", "分部" + u));

            Assert.Contains("当前机构编号不存在对应机构", await Submit(site, "admin/Department/Department_Add.aspx", new() { ["txtParent"] = "999999", ["txtd_name"] = "x", ["txtd_note"] = "" }));
            var add = await site.Get("admin/Department/Department_Add.aspx?index=" + top["d_index"]);
            Assert.Contains("value=\"" + top["d_index"] + "\" name=\"txtParent\"", add.Body);
            Assert.Contains(Saved, (await site.PostBack(add, "btnSubmit", new Dictionary<string, string> { ["txtParent"] = top["d_index"].ToString(), ["txtd_name"] = "组" + u, ["txtd_note"] = "" })).Body);
            var child = Id("SELECT d_id FROM SOLLAZO_Department WHERE d_name=@n", ("@n", "组" + u));
            Assert.Equal(top["d_id"], Db.Scalar("SELECT d_parent FROM SOLLAZO_Department WHERE d_id=@id", ("@id", child)));
            Assert.Contains("组" + u, (await site.Get("admin/Department/Department.aspx")).Body);

            // edit shows the parent's number and moves the department under the number typed
            var edit = await site.Get("admin/Department/Department_Edit.aspx?id=" + child);
            Assert.Contains("value=\"" + top["d_index"] + "\" name=\"txtParent\"", edit.Body);
            var secondIndex = Db.Scalar("SELECT d_index FROM SOLLAZO_Department WHERE d_id=@id", ("@id", second)).ToString();
            Assert.Contains(Saved, (await site.PostBack(edit, "btnSubmit", new Dictionary<string, string> { ["txtParent"] = secondIndex, ["txtd_name"] = "组" + u, ["txtd_note"] = "改" })).Body);
            Assert.Equal(second, Db.Scalar("SELECT d_parent FROM SOLLAZO_Department WHERE d_id=@id", ("@id", child)));

            Assert.Contains("机构存在子机构，无法删除！", (await site.Get("admin/Department/Department.aspx?did=" + second)).Body);
            Assert.Equal("{\"state\":1}", (await site.Get("admin/Department/Department.aspx?did=" + child)).Body);
        }

        [Fact]
        public async Task EmployeesAreAddedWithRoleAndDepartmentsEditedAndDeleted()
        {
            var site = Admin();
            var u = U();
            var d1 = NewDepartment("D1" + u);
            var d2 = NewDepartment("D2" + u);
            Assert.Contains(Saved, await Submit(site, "admin/Employee/Employee_Add.aspx", new() { ["txtee_name"] = "张三", ["txtee_user"] = "z" + u, ["txtee_pass"] = "pw", ["txtjob"] = "工程师", ["role"] = "rbDepart", ["depart"] = d1 + "," + d2 }));
            Assert.Contains(Saved, await Submit(site, "admin/Employee/Employee_Add.aspx", new() { ["txtee_name"] = "李四", ["txtee_user"] = "l" + u, ["txtee_pass"] = "pw", ["role"] = "rbUser" }));
            Assert.Contains("请选择权限角色！", await Submit(site, "admin/Employee/Employee_Add.aspx", new() { ["txtee_name"] = "王五", ["txtee_user"] = "w" + u }));
            Assert.Contains("用户名已存在", await Submit(site, "admin/Employee/Employee_Add.aspx", new() { ["txtee_name"] = "王五", ["txtee_user"] = "z" + u, ["role"] = "rbUser" }));

            var z = Db.Query("SELECT ee_id,ee_role,ee_initials FROM SOLLAZO_Employee WHERE ee_user=@u", ("@u", "z" + u)).Rows[0];
            Assert.Equal(2, z["ee_role"]);
            Assert.Equal("ZS", z["ee_initials"]);
            Assert.Contains("<td>张三</td><td>工程师</td>", (await site.Get("admin/Employee/Employee.aspx?depart=" + d2)).Body);

            var edit = await site.Get("admin/Employee/Employee_Edit.aspx?id=" + z["ee_id"]);
            Assert.Contains("\"id\":\"" + d2 + "\",\"state\":{\"selected\":true}", edit.Body);
            Assert.Contains(Saved, (await site.PostBack(edit, "btnSubmit", new Dictionary<string, string> { ["txtee_name"] = "张三", ["txtee_user"] = "z" + u, ["txtee_pass"] = "", ["role"] = "rbManger", ["cbLogin"] = "on", ["depart"] = d1.ToString() })).Body);
            Assert.Equal(1, Db.Scalar("SELECT ee_role FROM SOLLAZO_Employee WHERE ee_id=@id", ("@id", z["ee_id"])));
            Assert.Equal(true, Db.Scalar("SELECT ee_notAllowLogin FROM SOLLAZO_Employee WHERE ee_id=@id", ("@id", z["ee_id"])));
            Assert.Equal(d1, Db.Scalar("SELECT ed_did FROM SOLLAZO_Employee_Department WHERE ed_eid=@id", ("@id", z["ee_id"])));
            edit = await site.Get("admin/Employee/Employee_Edit.aspx?id=" + z["ee_id"]);
            Assert.Contains(Saved, (await site.PostBack(edit, "btnSubmit", new Dictionary<string, string> { ["txtee_name"] = "张三", ["txtee_user"] = "z" + u, ["txtee_pass"] = "", ["role"] = "rbManger" })).Body);
            Assert.Equal(0, Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_Employee_Department WHERE ed_eid=@id", ("@id", z["ee_id"])));

            var l = Id("SELECT ee_id FROM SOLLAZO_Employee WHERE ee_user=@u", ("@u", "l" + u));
            Assert.Contains("\"state\":1", (await site.Get("admin/Employee/Employee.aspx?did=" + l)).Body);
            Assert.Equal(0, Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_Employee WHERE ee_id=@id", ("@id", l)));
        }

        [Fact]
        public async Task RoomsAreAddedWithPhotoAndFacilitiesShownEditedAndDeleted()
        {
            var site = Admin();
            var u = U();
            var depart = NewDepartment("D" + u);
            var facility = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Equipment(e_id,e_name,e_note,e_cdate,e_udate) VALUES(@id,@n,'',GETDATE(),GETDATE())", ("@id", facility), ("@n", "F" + u));

            var add = await site.Get("admin/Room/Room_Add.aspx?depart=" + depart);
            var box = Regex.Match(add.Body, "name=\"(cblEquipment\\$\\d+)\" value=\"" + facility + "\"").Groups[1].Value;
            Assert.Contains("面积无效的数值格式", (await site.PostBack(add, "btnSubmit", new Dictionary<string, string> { ["hfEmpID"] = depart.ToString(), ["txtr_name"] = "x", ["txtr_size"] = "大", ["txtr_maxNumber"] = "1" })).Body);
            var form = new MultipartFormDataContent();
            void Field(HttpContent c, string name) { c.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + name + "\"" }; form.Add(c); }
            foreach (Match m in Regex.Matches(add.Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                Field(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            var fields = new Dictionary<string, string> { ["hfEmpID"] = depart.ToString(), ["txtr_name"] = "R1" + u, ["txtr_size"] = "40", ["txtr_maxNumber"] = "20", ["txtr_position"] = "3F", ["txtr_note"] = "", ["bespeak"] = "rbZhuanyuan", [box] = facility.ToString(), ["btnSubmit"] = "x" };
            foreach (var f in fields)
            {
                Field(new StringContent(f.Value), f.Key);
            }
            var photo = new ByteArrayContent(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAK0lEQVR4nO3NMQ0AAAgDsGlCE2KRhQw4mvRvputExGKxWCwWi8VisVj8N149iWj7EiSvqAAAAABJRU5ErkJggg=="));
            photo.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"txtr_photo\"", FileName = "\"room.png\"" };
            form.Add(photo);
            var saved = await new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }).PostAsync(add.Url, form);
            Assert.EndsWith("/admin/Room/Room.aspx", saved.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("<td>R1" + u + "</td>", await saved.Content.ReadAsStringAsync());

            var room = Db.Query("SELECT r_id,r_photo,r_bespeak FROM SOLLAZO_Room WHERE r_name=@n", ("@n", "R1" + u)).Rows[0];
            Assert.Equal(true, room["r_bespeak"]);
            Assert.Equal(HttpStatusCode.OK, (await site.Get(((string)room["r_photo"]).TrimStart('/'))).Status);
            var details = (await site.Get("admin/Room/Room_Details.aspx?id=" + room["r_id"])).Body;
            Assert.Contains("F" + u, details);
            Assert.Contains("仅会议室专员可预约", details);

            var edit = await site.Get("admin/Room/Room_Edit.aspx?id=" + room["r_id"]);
            Assert.Contains("value=\"" + depart + "\" name=\"txtdepart\"", edit.Body);
            Assert.Contains("Room.aspx", (await site.PostBack(edit, "btnSubmit", new Dictionary<string, string> { ["txtdepart"] = depart.ToString(), ["txtr_name"] = "R2" + u, ["txtr_size"] = "45", ["txtr_maxNumber"] = "22", ["bespeak"] = "rbAll", ["cbDisable"] = "on" })).Url.AbsolutePath);
            Assert.Equal(0, Db.Scalar("SELECT COUNT(*) FROM SOLLAZO_Room_Equipment WHERE rr_rid=@id", ("@id", room["r_id"])));
            Assert.Equal(true, Db.Scalar("SELECT r_disable FROM SOLLAZO_Room WHERE r_id=@id", ("@id", room["r_id"])));

            NewMeeting((Guid)room["r_id"], "M" + u, DateTime.Today.AddDays(2).AddHours(14));
            Assert.Contains("<td>M" + u + "</td>", (await site.Get("admin/Room/Room_Meeting.aspx?id=" + room["r_id"])).Body);
            Assert.Contains("删除失败！是否存在关联信息", (await site.Get("admin/Room/Room.aspx?did=" + room["r_id"])).Body);
            var empty = NewRoom(depart, "R3" + u);
            Assert.Contains("\"state\":1", (await site.Get("admin/Room/Room.aspx?did=" + empty)).Body);
        }

        [Fact]
        public async Task FacilitiesAreAddedEditedAndDeleted()
        {
            var site = Admin();
            var u = U();
            foreach (var name in new[] { "投影" + u, "白板" + u })
            {
                Assert.Contains(Saved, await Submit(site, "sys/Equipment/Equipment_Add.aspx", new() { ["txte_name"] = name, ["txte_note"] = "" }));
            }
            Assert.Contains("设备名称最多只能填写50个字符！当前51字符", await Submit(site, "sys/Equipment/Equipment_Add.aspx", new() { ["txte_name"] = new string('x', 51) }));
            Assert.Contains("白板" + u, (await site.Get("sys/Equipment/Equipment.aspx?name=" + u)).Body);

            var a = Id("SELECT e_id FROM SOLLAZO_Equipment WHERE e_name=@n", ("@n", "投影" + u));
            var b = Id("SELECT e_id FROM SOLLAZO_Equipment WHERE e_name=@n", ("@n", "白板" + u));
            Assert.Contains(Saved, await Submit(site, "sys/Equipment/Equipment_Edit.aspx?id=" + a, new() { ["txte_name"] = "投影仪" + u, ["txte_note"] = "高清" }));
            Assert.Equal("高清", Db.Scalar("SELECT e_note FROM SOLLAZO_Equipment WHERE e_id=@id", ("@id", a)));
            Assert.Contains("共删除2项！", (await site.Get("sys/Equipment/Equipment.aspx?dlist=" + a + "," + b)).Body);
        }

        [Fact]
        public async Task CompaniesAreAddedEditedAndDeleted()
        {
            var site = Admin();
            var u = U();
            foreach (var name in new[] { "华为" + u, "腾讯" + u })
            {
                Assert.Contains(Saved, await Submit(site, "admin/Company/Company_Add.aspx", new() { ["txtcy_name"] = name, ["txtcy_address"] = "深圳", ["txtcy_note"] = "" }));
            }
            Assert.Contains("单位地址最多只能填写50个字符！当前51字符", await Submit(site, "admin/Company/Company_Add.aspx", new() { ["txtcy_name"] = "x", ["txtcy_address"] = new string('x', 51) }));
            Assert.Contains("<td>腾讯" + u + "</td>", (await site.Get("admin/Company/Company.aspx?cy_name=" + Uri.EscapeDataString("腾讯" + u))).Body);

            var id = Id("SELECT cy_id FROM SOLLAZO_Company WHERE cy_name=@n", ("@n", "腾讯" + u));
            Assert.Contains(Saved, await Submit(site, "admin/Company/Company_Edit.aspx?id=" + id, new() { ["txtcy_name"] = "腾讯科技" + u, ["txtcy_address"] = "南山", ["txtcy_note"] = "改" }));
            Assert.Equal("南山", Db.Scalar("SELECT cy_address FROM SOLLAZO_Company WHERE cy_id=@id", ("@id", id)));
            Assert.Contains("已成功删除该项！", (await site.Get("admin/Company/Company.aspx?did=" + id)).Body);
        }

        [Fact]
        public async Task ExternalPersonsAreAddedEditedAndDeleted()
        {
            var site = Admin();
            var u = U();
            var c1 = Guid.NewGuid();
            var c2 = Guid.NewGuid();
            foreach (var c in new[] { c1, c2 })
            {
                Db.Exec("INSERT INTO SOLLAZO_Company(cy_id,cy_name,cy_address,cy_note,cy_cdate,cy_udate) VALUES(@id,@n,'','',GETDATE(),GETDATE())", ("@id", c), ("@n", "C" + U()));
            }
            Assert.Contains(Saved, await Submit(site, "admin/ExternalPerson/ExternalPerson_Add.aspx", new() { ["ddldep_did"] = c1.ToString(), ["txtdep_name"] = "赵六" + u, ["txtdep_phone"] = "137", ["txtdep_job"] = "经理" }));
            Assert.Contains(Saved, await Submit(site, "admin/ExternalPerson/ExternalPerson_Add.aspx", new() { ["ddldep_did"] = c2.ToString(), ["txtdep_name"] = "钱七" + u, ["txtdep_phone"] = "138" }));
            Assert.Contains("手机号码最多只能填写50个字符！当前51字符", await Submit(site, "admin/ExternalPerson/ExternalPerson_Add.aspx", new() { ["ddldep_did"] = c1.ToString(), ["txtdep_name"] = "x", ["txtdep_phone"] = new string('1', 51) }));

            var list = (await site.Get("admin/ExternalPerson/ExternalPerson.aspx?depart=" + c1)).Body;
            Assert.Contains("赵六" + u, list);
            Assert.DoesNotContain("钱七" + u, list);

            var id = Id("SELECT dep_id FROM SOLLAZO_ExternalPerson WHERE dep_name=@n", ("@n", "钱七" + u));
            Assert.Contains(Saved, await Submit(site, "admin/ExternalPerson/ExternalPerson_Edit.aspx?id=" + id, new() { ["ddldep_did"] = c1.ToString(), ["txtdep_name"] = "钱七" + u, ["txtdep_phone"] = "139" }));
            Assert.Equal(c1, Db.Scalar("SELECT dep_did FROM SOLLAZO_ExternalPerson WHERE dep_id=@id", ("@id", id)));
            Assert.Equal("QQ", Db.Scalar("SELECT dep_initials FROM SOLLAZO_ExternalPerson WHERE dep_id=@id", ("@id", id)));
            Assert.Contains("已成功删除该项！", (await site.Get("admin/ExternalPerson/ExternalPerson.aspx?did=" + id)).Body);
        }
    }
}
