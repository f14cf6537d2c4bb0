/*
 * Adds a meeting room to a chosen department. Page_Load lets through only managers and department
 * managers, loads the departments a department manager manages, and fills the equipment checkbox
 * list on first load. BuilderTree returns the department tree for the role. The submit handler
 * calls Save, which rechecks the department, validates the fields, stores an optional photo,
 * collects the ticked equipment and passes room and equipment to AddRoom together. Save returns 1
 * on success, 2 when AddRoom fails and 3 after a validation message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using EvmeTix;
using EldaTor;
using EB_BLL;
using System.Data;

public partial class user_room_RoomManager_Add : System.Web.UI.Page
{
    private SOLLAZO_Employee_Model LoginModel;
    /// <summary>
    /// Filled only for department managers; Save reads it only for that role, so it is left null
    /// for managers.
    /// </summary>
    private List<Guid> userDepartList;

    protected void Page_Load(object sender, EventArgs e)
    {
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();

        if (LoginModel.ee_role == (int)UserRole.User)
        {
            // Redirect with endResponse true ends the request, so users with the plain user role
            // never reach the form.
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
        }
        else if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            SOLLAZO_Employee_Department_BLL deptBLL = new SOLLAZO_Employee_Department_BLL();
            userDepartList = deptBLL.GetDepartmentOfUserManager(SOLLAZO_Employee_BLL.GetLoginKey());
        }
        if (!IsPostBack)
        {
            //填充数据
            SOLLAZO_Equipment_BLL eBLL = new SOLLAZO_Equipment_BLL();
            DataTable dt = eBLL.GetOption();
            StaticOper.FillDwList(dt, cblEquipment, false);
        }
    }


    /// <summary>
    /// Managers get the full department tree and department managers a tree limited to their
    /// departments, both built from the department id in hfDepartID. Any other role is redirected
    /// and gets an empty string.
    /// </summary>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
        switch ((UserRole)LoginModel.ee_role)
        {
            case UserRole.Manager:
                return bll.BuilderTree(this.hfDepartID.Text);
            case UserRole.DepartmentManager:
                return bll.BuilderUserTree(this.hfDepartID.Text, SOLLAZO_Employee_BLL.GetLoginKey(), userDepartList);
        }

        Response.Redirect("/user/NotPower.aspx", true);
        Response.End();
        return string.Empty;
    }

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Result 3 needs no action here because Save has already shown its validation message.
        int result = Save();
        if (result == 1)
        {
            Response.Redirect("RoomManager.aspx", true);
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
        Guid deptKey = new Guid(this.hfDepartID.Text);
        bool flag = this.LoginModel.ee_role == (int)UserRole.DepartmentManager;
        // hfDepartID comes back from the browser, so a department manager's chosen department is
        // checked again against the managed list before anything is saved.
        if (flag &&  !this.userDepartList.Contains(deptKey))
        {
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
        }

        if (txtr_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "会议室名称最多只能填写50个字符！当前" + txtr_name.Text.Length + "字符");
            return 3;
        }

        int size = 0;
        if (!int.TryParse(txtr_size.Text, out size))
        {
            MessageBox.Show(this.Page, "错误！面积无效的数值格式！");
            return 3;
        }

        // Both parses write into size only to prove the text is an integer; the values actually
        // used are converted again below.
        if (!int.TryParse(txtr_maxNumber.Text, out size))
        {
            MessageBox.Show(this.Page, "错误！可容纳人数无效的数值格式！");
            return 3;
        }
        if (txtr_position.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "所在位置最多只能填写255个字符！当前" + txtr_position.Text.Length + "字符");
            return 3;
        }
        if (txtr_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "会议室介绍最多只能填写255个字符！当前" + txtr_note.Text.Length + "字符");
            return 3;
        }

        string r_name = PageValidate.InputText(txtr_name.Text, 50);
        int r_size = Convert.ToInt32(txtr_size.Text.Trim());
        int r_maxNumber = Convert.ToInt32(txtr_maxNumber.Text.Trim());
        string r_position = PageValidate.InputText(txtr_position.Text, 255);
        string r_note = PageValidate.InputText(txtr_note.Text, 255);
        // This one new key is the room id, the photo file name and the room id on every equipment
        // row.
        Guid key = Guid.NewGuid();
        DateTime cdate = DateTime.Now;
        DateTime udate = DateTime.Now;

        SOLLAZO_Room_Model model = new SOLLAZO_Room_Model();
        SOLLAZO_Room_BLL rBLL = new SOLLAZO_Room_BLL();
        model.r_id = key;
        model.r_did = deptKey;
        model.r_name = r_name;
        model.r_size = r_size;
        model.r_maxNumber = r_maxNumber;
        model.r_position = r_position;
        model.r_note = r_note;
        //图片保存
        if (txtr_photo.HasFile)
        {
            // The extension is lowercased before it is looked up in the allowed list, and that
            // list is joined into the message when the extension is not in it.
            string hzm = Path.GetExtension(txtr_photo.FileName).ToLower();
            if (!PageValidate.allowImgList.Contains(hzm))
            {
                MessageBox.Show(this.Page, string.Format("请上传{0}类型的图片!", string.Join(",", PageValidate.allowImgList)));
                return 3;
            }
            //图片存放位置
            string filepath = string.Format("/photo/Room/{0}{1}", key, hzm);
            // The upload stream goes to MakeSmallImg with a 600 by 600 size and JPEG format,
            // written to the physical path mapped from the web path, for example
            // /photo/Room/{key}.png for a PNG upload.
            ImageOper.MakeSmallImg(txtr_photo.FileContent, Server.MapPath(string.Format("~/{0}", filepath)), 600, 600, ImageFormat.Jpeg);
            model.r_photo = filepath;
        }
        model.r_cdate = cdate;
        model.r_udate = udate;
        model.r_bespeak = this.rbZhuanyuan.Checked;
        model.r_disable = this.cbDisable.Checked;
        //会议室设备

        SOLLAZO_Room_Equipment_BLL eBLL = new SOLLAZO_Room_Equipment_BLL();
        List<SOLLAZO_Room_Equipment_Model> listResulte = new List<SOLLAZO_Room_Equipment_Model>();
        foreach (ListItem listItem in cblEquipment.Items)
        {
            if (listItem.Selected)
            {
                SOLLAZO_Room_Equipment_Model reModel = new SOLLAZO_Room_Equipment_Model();
                reModel.rr_id = Guid.NewGuid();
                // Each checkbox Value must be a Guid string, since it becomes the equipment id.
                reModel.rr_eid = new Guid(listItem.Value);
                reModel.rr_rid = model.r_id;
                reModel.rr_name = listItem.Text;
                reModel.rr_note = string.Empty;

                reModel.rr_cdate = DateTime.Now;
                reModel.rr_udate = DateTime.Now;

                listResulte.Add(reModel);
            }
        }

        // Room and equipment rows go to AddRoom in one call.
        if (rBLL.AddRoom(model, listResulte))
        {
            return 1;
        }
        return 2;
    }
}
