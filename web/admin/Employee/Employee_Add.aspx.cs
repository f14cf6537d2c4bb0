/*
 * Backs the add-employee dialog. On submit it validates the text boxes, derives name initials and
 * rejects a taken user name or a missing role. It then builds the employee model plus one
 * department link per posted depart Guid and stores both through AddEmployee. Save returns 1 when
 * stored, 2 when the store fails and 3 when a message has already answered the input;
 * btnSubmit_Click turns 1 into a script that reloads the parent window. BuilderTree renders the
 * department tree with the posted depart keys as the current selection.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EvmeTix;
using EldaTor;
using EB_BLL;
using Jayrock.Json;
using System.Collections.Generic;
using Microsoft.International.Converters.PinYinConverter;

public partial class admin_Employee_Employee_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
        }
    }
    // 生成部门树
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dBLL = new SOLLAZO_Department_BLL();
        string[] depart = null;
        if (!string.IsNullOrEmpty(Request["depart"]))
        {
            // depart is a comma-separated list of department keys; when nothing was posted, a null
            // array is passed on.
            depart = Request["depart"].Split(',');
        }
        return dBLL.BuilderTree(depart);
    }
    /// <summary>
    /// Builds one JSON tree node per department row, recursively. text and id come from d_name and
    /// d_id. state.selected is added only when currentDepart is given. nodes holds the children
    /// whose d_parent matches this row's d_id, so a row with two child rows gets a two-element
    /// nodes array and a leaf gets no nodes entry.
    /// </summary>
    public JsonObject BuilderTr(System.Data.DataTable data, System.Data.DataRow row, string[] currentDepart)
    {
        JsonObject jResObject = new JsonObject();
        jResObject.Accumulate("text", row["d_name"]);
        string key = row["d_id"].ToString();
        jResObject.Accumulate("id", key);
        if (currentDepart != null)//当前绑定的部门
        {
            JsonObject State = new JsonObject();
            State.Accumulate("selected", currentDepart.Contains(key));
            jResObject.Accumulate("state", State);
        }
        // The filter quotes the key as a string literal, so d_parent is compared as text against
        // this row's d_id.
        DataRow[] children = data.Select(string.Format("d_parent='{0}'", row["d_id"].ToString()));
        if (children.Length > 0)
        {
            JsonArray jResChild = new JsonArray();
            foreach (DataRow child in children) jResChild.Add(BuilderTr(data, child, currentDepart));
            jResObject.Accumulate("nodes", jResChild);
        }
        return jResObject;
    }
    //保存
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int state = Save();
        if (state == 1)
        {
            // Status 3 falls through both branches because Save has already shown its own message.
            MessageBox.WriterScript(this, "window.parent.reload();");
        }
        else if (state == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }
    //保存操作
    int Save()
    {
        #region 字数验证
        // Checks run in field order and stop at the first over-long value; its message includes
        // the current length.
        if (txtee_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + this.txtee_name.Text.Length + "字符");
            return 3;
        }
        if (txtee_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系方式最多只能填写50个字符！当前" + this.txtee_phone.Text.Length + "字符");
            return 3;
        }
        if (txtee_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + this.txtee_user.Text.Length + "字符");
            return 3;
        }
        if (txtee_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + this.txtee_pass.Text.Length + "字符");
            return 3;
        }
        if (txtee_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "备注最多只能填写255个字符！当前" + this.txtee_note.Text.Length + "字符");
            return 3;
        }
        #endregion

        //获取文本
        string ee_name = PageValidate.InputText(txtee_name.Text, 50);
        string ee_phone = PageValidate.InputText(txtee_phone.Text, 50);
        string ee_user = PageValidate.InputText(txtee_user.Text, 50);
        string ee_pass = PageValidate.InputText(txtee_pass.Text, 100);
        string ee_note = PageValidate.InputText(txtee_note.Text, 255);
        string ee_job = PageValidate.InputText(txtjob.Text, 50);
        string ee_email = PageValidate.InputText(txtEmail.Text, 50);
        DateTime ee_cdate = System.DateTime.Now;
        DateTime ee_udate = System.DateTime.Now;
        //获取姓名首字母
        string ee_initials = string.Empty;
        // Keeps only characters that ChineseChar accepts and takes the first letter of their first
        // pinyin reading. Other characters add nothing, so a name written only in Latin letters
        // yields empty initials.
        for (int i = 0; i < ee_name.Length; i++)
        {
            char c = ee_name[i];
            if (ChineseChar.IsValidChar(c))
            {
                ChineseChar cc = new ChineseChar(ee_name[i]);
                ee_initials += cc.Pinyins[0].Substring(0, 1);
            }
        }
        //数据实体
        SOLLAZO_Employee_Model eModel = new SOLLAZO_Employee_Model();
        SOLLAZO_Employee_BLL eBLL = new SOLLAZO_Employee_BLL();
        //用户名唯一性
        if (eBLL.isExistUser(ee_user))
        {
            MessageBox.Show(this.Page, "用户名已存在，请重新填写一个用户名");
            return 3;
        }
        //设定实体
        eModel.ee_id = Guid.NewGuid();
        eModel.ee_name = ee_name;
        eModel.ee_phone = ee_phone;
        eModel.ee_user = ee_user;
        eModel.ee_pass = ee_pass;
        eModel.ee_note = ee_note;
        eModel.ee_job = ee_job;
        eModel.ee_email = ee_email;
        eModel.ee_cdate = ee_cdate;
        eModel.ee_udate = ee_udate;
        eModel.ee_initials = ee_initials;
        eModel.ee_bespeak = cbZhuanyuan.Checked;
        // New accounts always start with ee_notAllowLogin set to false.
        eModel.ee_notAllowLogin = false;
        // The three radio buttons are checked in order. If none is checked, the save stops with
        // status 3 and nothing is written.
        if (rbManger.Checked) eModel.ee_role = (int)UserRole.Manager;
        else if (rbDepart.Checked) eModel.ee_role = (int)UserRole.DepartmentManager;
        else if (rbUser.Checked) eModel.ee_role = (int)UserRole.User;
        else
        {
            MessageBox.Show(this.Page, "请选择权限角色！");
            return 3;
        }

        string[] departs = null;
        if (!string.IsNullOrEmpty(Request["depart"]))
        {
            departs = Request["depart"].Trim().Split(',');
        }
        SOLLAZO_Employee_Department_BLL deBLL = new SOLLAZO_Employee_Department_BLL();
        List<SOLLAZO_Employee_Department_Model> deModelList = new List<SOLLAZO_Employee_Department_Model>();
        if (departs != null)//构建部门列表
        {
            // All links from one save share a single timestamp for both the created and the
            // updated date.
            DateTime addTime = System.DateTime.Now;
            foreach (string depart in departs)
            {
                SOLLAZO_Employee_Department_Model deModel = new SOLLAZO_Employee_Department_Model();
                deModel.ed_id = Guid.NewGuid();
                deModel.ed_eid = eModel.ee_id;
                // Each entry must be a Guid; an empty entry, such as one left by a trailing comma,
                // makes the constructor throw.
                deModel.ed_did = new Guid(depart);
                deModel.ed_cdate = addTime;
                deModel.ed_udate = addTime;
                deModelList.Add(deModel);
            }
        }


        //添加修改数据
        if (eBLL.AddEmployee(eModel, deModelList)) return 1;
        return 2;
    }

}
