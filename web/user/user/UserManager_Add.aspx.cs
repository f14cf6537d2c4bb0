/*
 * Creates a new employee with a role and a set of department links. Page_Load loads the login,
 * limits department managers to their own departments and disables the department-manager role
 * option for them. BuilderTree draws the department tree with the posted selection. On submit,
 * Save checks field lengths, builds pinyin initials from the name, rejects a duplicate user name
 * and checks the chosen role and departments against the login. It then passes the employee and
 * one link per department to AddEmployee. btnSubmit_Click turns Save's result code into a
 * parent-window reload or an error message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using EB_BLL;
using EldaTor;
using EvmeTix;


public partial class user_user_UserManager_Add : System.Web.UI.Page
{
    /// <summary>
    /// Departments the logged-in department manager manages; it is set only for that role and read
    /// by BuilderTree and by the department check in Save.
    /// </summary>
    private List<Guid> userDepartList;
    private SOLLAZO_Employee_Model LoginModel;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_Department_BLL departBll = new SOLLAZO_Employee_Department_BLL();
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();
        UserRole userRole = (UserRole)LoginModel.ee_role;
        // Department managers cannot create other department managers, so that radio button is
        // disabled; here the list is looked up by the login's ee_id.
        if (UserRole.DepartmentManager == userRole)
        {
            userDepartList = departBll.GetDepartmentOfUserManager(LoginModel.ee_id);
            rbDepart.Enabled = false;
        }
        if (userRole == UserRole.User)
        {
            Response.Redirect("/user/NotPower.aspx", true);
        }
    }


    /// <summary>
    /// 生成部门数树
    /// </summary>
    /// <returns></returns>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dbll = new SOLLAZO_Department_BLL();
        UserRole userRole = (UserRole)LoginModel.ee_role;
        string[] depart = null;
        if (!string.IsNullOrEmpty(Request["depart"]))
        {
            // The posted depart value is a comma-separated list of department GUIDs, split so that
            // several departments can be shown as selected in the tree.
            depart = Request["depart"].Split(',');
        }
        if (userRole == UserRole.Manager)
        {
            return dbll.BuilderTree(depart);
        }
        else if (userRole == UserRole.DepartmentManager)
        {
            return dbll.BuilderUserTree(depart, SOLLAZO_Employee_BLL.GetLoginKey(), userDepartList);
        }
        else
        {
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
            return string.Empty;
        }
    }

    /// <summary>
    /// Save returns 1 on success, which reloads the parent window, and 2 when AddEmployee fails; 3
    /// means Save has already shown its own message, so nothing more is shown.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
        {
            MessageBox.WriterScript(this, "window.parent.reload();");
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    /// <returns>结果返回</returns>
    private int Save()
    {
        #region 验证数据

        // Lengths are checked on the raw text so the message can report the actual count;
        // PageValidate.InputText is then called with the same limits.
        if (txtee_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + txtee_name.Text.Length + "字符");
            return 3;
        }
        if (txtee_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系方式最多只能填写50个字符！当前" + txtee_phone.Text.Length + "字符");
            return 3;
        }
        if (txtee_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtee_user.Text.Length + "字符");
            return 3;
        }
        if (txtee_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + txtee_pass.Text.Length + "字符");
            return 3;
        }
        if (txtee_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "备注最多只能填写255个字符！当前" + txtee_note.Text.Length + "字符");
            return 3;
        }
        string t_name = PageValidate.InputText(txtee_name.Text, 50);
        string t_phone = PageValidate.InputText(txtee_phone.Text, 50);
        string t_user = PageValidate.InputText(txtee_user.Text, 50);
        string t_pass = PageValidate.InputText(txtee_pass.Text, 100);
        string t_note = PageValidate.InputText(txtee_note.Text, 255);

        string t_job = PageValidate.InputText(txtjob.Text, 50);
        string t_Email = PageValidate.InputText(txtEmail.Text, 50);
        string name_SpellAll = string.Empty;
        // Initials take the first letter of the first pinyin reading of each character that
        // ChineseChar.IsValidChar accepts, and skip all other characters; a three-character
        // Chinese name gives three letters, and Latin letters add none.
        for (int i = 0; i < t_name.Length; i++)
        {
            if (Microsoft.International.Converters.PinYinConverter.ChineseChar.IsValidChar(t_name[i]))
            {
                Microsoft.International.Converters.PinYinConverter.ChineseChar cChar = new Microsoft.International.Converters.PinYinConverter.ChineseChar(t_name[i]);
                name_SpellAll += cChar.Pinyins[0].Substring(0, 1);
            }
        }

        DateTime t_cdate = DateTime.Now;
        DateTime t_udate = DateTime.Now;
        #endregion



        #region 自动生成表主键，初始化数据

        SOLLAZO_Employee_Model model = new SOLLAZO_Employee_Model();
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        //检查用户名是否已存在
        if (bll.isExistUser(t_user))
        {
            MessageBox.Show(this.Page, "用户名已存在，请重新填写一个用户名");
            return 3;
        }
        // The key is made here so that every department link built below can point at ee_id before
        // anything is stored.
        model.ee_id = Guid.NewGuid();
        model.ee_name = t_name;
        model.ee_phone = t_phone;
        model.ee_user = t_user;
        model.ee_pass = t_pass;
        model.ee_note = t_note;
        model.ee_job = t_job;
        model.ee_email = t_Email;
        model.ee_cdate = t_cdate;
        model.ee_udate = t_udate;
        model.ee_initials = name_SpellAll;
        model.ee_bespeak = cbZhuanyuan.Checked;
        model.ee_notAllowLogin = false;
        // Only a manager may create a department manager; any other login choosing it is
        // redirected, and choosing no role stops with a message.
        if (rbDepart.Checked)
        {
            if (LoginModel.ee_role != (int)UserRole.Manager)
            {
                Response.Redirect("/user/NotPower.aspx", true);
                Response.End();
            }
            model.ee_role = (int)UserRole.DepartmentManager;
        }
        else if (rbUser.Checked)
        {
            model.ee_role = (int)UserRole.User;
        }
        else
        {
            MessageBox.Show(this.Page, "请选择权限角色！");
            return 3;
        }
        #endregion
        string departs = Request["depart"];
        string[] depart = null;
        if (!string.IsNullOrEmpty(departs))
        {
            depart = departs.Trim().Split(',');
        }
        SOLLAZO_Employee_Department_BLL edbll = new SOLLAZO_Employee_Department_BLL();
        List<SOLLAZO_Employee_Department_Model> eds = new List<SOLLAZO_Employee_Department_Model>();
        if (depart != null)
        {
            //生成数据
            DateTime rdate = DateTime.Now;
            // Department managers may only link the new user to departments in userDepartList; any
            // other GUID ends the request at NotPower. A malformed GUID throws from new Guid.
            bool filter = LoginModel.ee_role == (int)UserRole.DepartmentManager;
            foreach (string dep in depart)
            {
                Guid did = new Guid(dep);
                if (filter)
                {
                    if (!userDepartList.Contains(did))
                    {
                        Response.Redirect("/user/NotPower.aspx", true);
                        Response.End();
                    }
                }
                SOLLAZO_Employee_Department_Model ed = new SOLLAZO_Employee_Department_Model();
                ed.ed_id = Guid.NewGuid();
                ed.ed_eid = model.ee_id;
                ed.ed_did = did;
                // Every link shares one timestamp, taken before the loop.
                ed.ed_cdate = rdate;
                ed.ed_udate = rdate;
                eds.Add(ed);
            }
        }

        // The employee and its department links are handed over together in one call; an empty
        // depart gives an empty link list.
        if (bll.AddEmployee(model, eds))
        {
            return 1;
        }
        return 2;
    }

}
