/*
 * Edits an existing employee, chosen by the id query value, under role rules that depend on both
 * the login and the edited user. On first load Page_Load fills the form and enables the role and
 * login-lock controls the login may change. It stores the edited id in ViewState and the user's
 * department keys in depart for BuilderTree. On postback depart comes from the posted form
 * instead. Save reloads the stored user, rejects edits to managers and to oneself, and checks role
 * and login-flag changes against the login's role. It then validates the fields, rebuilds the
 * initials and passes the model with the department GUIDs to UpdateEmployee.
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
using EvmeTix;
using EldaTor;

public partial class user_user_UserManager_Edit : System.Web.UI.Page
{
    /// <summary>
    /// Department keys the tree marks as selected: taken from the stored links on first load and
    /// from the posted depart list on postback.
    /// </summary>
    private string[] depart;
    private List<Guid> userDepartList;
    private SOLLAZO_Employee_Model LoginModel;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_Department_BLL departBll = new SOLLAZO_Employee_Department_BLL();
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();
        UserRole userRole = (UserRole)LoginModel.ee_role;
        if (UserRole.DepartmentManager == userRole)
        {
            // Filled only for department managers, by the login's ee_id; BuilderTree reads it for
            // their limited tree.
            userDepartList = departBll.GetDepartmentOfUserManager(LoginModel.ee_id);
        }
        if (userRole == UserRole.User)
        {
            Response.Redirect("/user/NotPower.aspx", true);
        }
        if (!IsPostBack)
        {
            // The edited id is kept in ViewState so Save can still find the user after the
            // postback.
            ViewState["key"] = Request["id"].ToString();
            SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
            SOLLAZO_Employee_Model model = bll.GetModel(new Guid(ViewState["key"].ToString()));
            // A user that no longer exists gets a plain message, and the response ends.
            if (model == null)
            {
                Response.Write("该用户已不存在！");
                Response.End();
            }
            txtee_name.Text = model.DBNull_ee_name ? string.Empty : model.ee_name;
            txtee_phone.Text = model.DBNull_ee_phone ? string.Empty : model.ee_phone;
            txtee_user.Text = model.DBNull_ee_user ? string.Empty : model.ee_user;
            txtee_note.Text = model.DBNull_ee_note ? string.Empty : model.ee_note;
            txtjob.Text = model.DBNull_ee_job ? string.Empty : model.ee_job;
            txtEmail.Text = model.DBNull_ee_email ? string.Empty : model.ee_email;
            cbZhuanyuan.Checked = model.ee_bespeak;
            cbLogin.Checked = model.ee_notAllowLogin;
            // A manager login may change the role and login lock of department managers and users;
            // a department manager login may only change the login lock of users.
            UserRole modelRole = (UserRole)model.ee_role;
            if (modelRole == UserRole.Manager)
            {
                rbManger.Checked = true;
            }
            else if (modelRole == UserRole.DepartmentManager)
            {
                rbDepart.Checked = true;
                if (UserRole.Manager == userRole)//当前登陆用户
                {
                    cbLogin.Enabled = true;
                    rbDepart.Enabled = true;
                    rbUser.Enabled = true;
                }
            }
            else if (modelRole == UserRole.User)
            {
                rbUser.Checked = true;
                if (UserRole.Manager == userRole)//当前登陆用户
                {
                    cbLogin.Enabled = true;
                    rbDepart.Enabled = true;
                    rbUser.Enabled = true;
                }
                else if (UserRole.DepartmentManager == userRole)
                {
                    cbLogin.Enabled = true;
                }
            }
            //部门信息
            SOLLAZO_Employee_Department_BLL ed_bll = new SOLLAZO_Employee_Department_BLL();
            List<string> keys = ed_bll.GetEmployeeDepartmentKeys(model.ee_id);
            depart = keys.ToArray();
            // Submit is disabled when the login edits itself or any manager; Save repeats both
            // checks against the stored record.
            if (LoginModel.ee_id.CompareTo(model.ee_id) == 0) //对应编辑  修改的是管理员本身时，关闭
            {
                btnSubmit.Enabled = false;
            }
            if (modelRole == UserRole.Manager)
            {
                btnSubmit.Enabled = false;
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(Request["depart"]))
            {
                depart = Request["depart"].Split(',');
            }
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
        // Role rules are checked against a fresh copy of the stored user, not against the posted
        // form.
        SOLLAZO_Employee_BLL bb = new SOLLAZO_Employee_BLL();
        SOLLAZO_Employee_Model member = bb.GetModel(new Guid(ViewState["key"].ToString()));
        #region 角色权限验证
        if (member.ee_role == (int)UserRole.Manager)
        {
            MessageBox.Show(this.Page, "操作失败:你无权操作管理员信息！");
            return 3;
        }

        if (member.ee_id.CompareTo(LoginModel.ee_id) == 0)
        {
            MessageBox.Show(this.Page, "不允许修改自己的数据！");
            return 3;
        }
        UserRole modelrole = (UserRole)member.ee_role;
        // The role starts as the stored one; rbDepart can change it, and rbUser, tested last, wins
        // if both are checked. A stored user with rbDepart checked becomes DepartmentManager.
        modelrole = rbDepart.Checked ? UserRole.DepartmentManager : modelrole;
        modelrole = rbUser.Checked ? UserRole.User : modelrole;
        // Any change of role, to department manager or to user, is allowed only for a manager
        // login.
        if (member.ee_role != (int)modelrole)
        {
            if (modelrole == UserRole.DepartmentManager)
            {
                if (LoginModel.ee_role != (int)UserRole.Manager)
                {
                    MessageBox.Show(this.Page, "操作失败:只有管理员才能设定机构主管！");
                    return 3;
                }

            }
            if (modelrole == UserRole.User)
            {
                if (LoginModel.ee_role != (int)UserRole.Manager)
                {
                    MessageBox.Show(this.Page, "操作失败:只有管理员才能修改角色权限！");
                    return 3;
                }
            }
        }
        // A changed login lock is allowed for users by either manager role, and for department
        // managers only by a manager login.
        if (member.ee_notAllowLogin != cbLogin.Checked)
        {
            if (member.ee_role == (int)UserRole.User)
            {
                if (!(LoginModel.ee_role == (int)UserRole.DepartmentManager || LoginModel.ee_role == (int)UserRole.Manager))
                {
                    MessageBox.Show(this.Page, "编辑失败：无权修改是否允许登录选项");
                    return 3;
                }
            }
            if (member.ee_role == (int)UserRole.Manager)
            {
                MessageBox.Show(this.Page, "编辑失败：无权修改是否允许登录选项");
                return 3;
            }
            if (member.ee_role == (int)UserRole.DepartmentManager)
            {
                if (LoginModel.ee_role != (int)UserRole.Manager)
                {
                    MessageBox.Show(this.Page, "编辑失败：无权修改是否允许登录选项");
                    return 3;
                }
            }
        }
        #endregion



        #region 验证数据

        // The same length limits as when creating a user are checked on the raw text before
        // PageValidate.InputText trims to them.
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
        DateTime t_udate = DateTime.Now;
        string name_SpellAll = string.Empty;
        // Initials are rebuilt from the edited name, using the same first-pinyin-letter rule as
        // when creating a user.
        for (int i = 0; i < t_name.Length; i++)
        {
            if (Microsoft.International.Converters.PinYinConverter.ChineseChar.IsValidChar(t_name[i]))
            {
                Microsoft.International.Converters.PinYinConverter.ChineseChar cChar = new Microsoft.International.Converters.PinYinConverter.ChineseChar(t_name[i]);
                name_SpellAll += cChar.Pinyins[0].Substring(0, 1);
            }
        }
        #endregion

        #region 自动生成表主键，初始化数据

        SOLLAZO_Employee_Model model = new SOLLAZO_Employee_Model();
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        // The model is new and carries only the edited id from ViewState; the duplicate-name check
        // also gets this id.
        model.ee_id = new Guid(ViewState["key"].ToString());
        //检查用户名是否已存在
        if (bll.isExistUser(t_user, model.ee_id))
        {
            MessageBox.Show(this.Page, "用户名已存在，请重新填写一个用户名");
            return 3;
        }
        model.ee_name = t_name;
        model.ee_phone = t_phone;
        model.ee_user = t_user;
        // A blank password box leaves ee_pass unassigned on this new model.
        if (t_pass != string.Empty)
            model.ee_pass = t_pass;
        model.ee_note = t_note;

        model.ee_job = t_job;
        model.ee_email = t_Email;
        model.ee_udate = t_udate;
        model.ee_initials = name_SpellAll;
        model.ee_bespeak = cbZhuanyuan.Checked;
        model.ee_notAllowLogin = cbLogin.Checked;

        // The role checked above is written back, so an unchanged role keeps its stored value.
        model.ee_role = (int)modelrole;
        #endregion

        #region 部门数据
        // The posted departments become a list of GUIDs; no depart value gives an empty list, and
        // a malformed GUID throws.
        string departs = Request["depart"];
        string[] depart = null;
        if (!string.IsNullOrEmpty(departs))
        {
            depart = departs.Trim().Split(',');
        }
        List<Guid> eds = new List<Guid>();
        if (depart != null)
        {
            foreach (string dep in depart)
            {
                eds.Add(new Guid(dep));
            }
        }
        #endregion
        // Save returns 1 when UpdateEmployee succeeds and 2 when it fails, which btnSubmit_Click
        // turns into a reload or an error message.
        if (bll.UpdateEmployee(model, eds))
        {
            return 1;
        }
        return 2;
    }

}
