/*
 * Edits an existing meeting room. On the first request the room id from the query is kept in
 * ViewState under key, so postbacks still know which room they edit. The form, photo, reservation
 * radio buttons, equipment ticks and the department id in txtdepart are all filled from the stored
 * room. Save rechecks a department manager's rights against both the chosen and the stored
 * department and validates the fields. It then replaces the photo if one was uploaded and sends
 * the room with a rebuilt equipment list to UpdateRoom. It returns 1 on success, 2 on failure and
 * 3 after a validation message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvmeTix;
using EldaTor;
using EB_BLL;
using System.Data;
public partial class user_room_Room_Manager :System.Web.UI.Page
{
    /// <summary>
    /// Filled only for department managers and read by BuilderTree and Save only for that role.
    /// </summary>
    private List<Guid> userDepartList;
    private SOLLAZO_Employee_Model LoginModel;
    private string[] depart;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();
        SOLLAZO_Employee_Department_BLL deptBLL = new SOLLAZO_Employee_Department_BLL();
        // Managers match no case and keep all rights; plain users are redirected, which ends the
        // request.
        switch ((UserRole)LoginModel.ee_role)
        {
            case UserRole.DepartmentManager:
                this.userDepartList = deptBLL.GetDepartmentOfUserManager(this.LoginModel.ee_id);
                break;
            case UserRole.User:
                this.Response.Redirect("/user/NotPower.aspx", true);
                break;
        }

        #region 页面初始化

        if (!IsPostBack)
        {
            //填充数据
            ViewState["key"] = Request["id"].ToString();
            SOLLAZO_Room_BLL rBLL = new SOLLAZO_Room_BLL();
           
            SOLLAZO_Room_Model model = rBLL.GetModel(new Guid(ViewState["key"].ToString()));
            txtr_name.Text = model.DBNull_r_name ? string.Empty : model.r_name; 
            txtr_size.Text = model.DBNull_r_size ? string.Empty : model.r_size.ToString();
            txtr_maxNumber.Text = model.DBNull_r_maxNumber ? string.Empty : model.r_maxNumber.ToString();
            txtr_position.Text = model.DBNull_r_position ? string.Empty : model.r_position;
            txtr_note.Text = model.DBNull_r_note ? string.Empty : model.r_note;
            // With no stored photo the image URL is empty.
            imgr_photo.ImageUrl = model.DBNull_r_photo ? string.Empty : model.r_photo;

            cbDisable.Checked = model.r_disable;
            // The single r_bespeak flag is shown as a choice between two radio buttons: true ticks
            // rbZhuanyuan, false ticks rbAll.
            if (model.r_bespeak)
            {
                rbZhuanyuan.Checked = true;
            }
            else
            {
                rbAll.Checked = true;
            }
            //设备类型
            SOLLAZO_Equipment_BLL eBLL = new SOLLAZO_Equipment_BLL();
            DataTable dt = eBLL.GetOption();
            StaticOper.FillDwList(dt, cblEquipment, false);
            //勾选设备类型
            SOLLAZO_Room_Equipment_BLL reBLL = new SOLLAZO_Room_Equipment_BLL();
            List<string> checkKeys = reBLL.GetRoomEquipmentKeys(model.r_id);
            foreach (ListItem listItem in cblEquipment.Items)
            {
                // Matching is exact string equality between each item's Value and the stored
                // equipment keys, so both must use the same Guid text format.
                listItem.Selected = checkKeys.Contains(listItem.Value);
            }
            //部门
            txtdepart.Text = model.r_did.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Same role switch as the add page: full tree for managers, a tree of managed departments only
    /// for department managers, and a redirect and empty string for anyone else.
    /// </summary>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
        switch ((UserRole)this.LoginModel.ee_role)
        {
            case UserRole.Manager:
                return bll.BuilderTree(this.txtdepart.Text);
            case UserRole.DepartmentManager:
                return bll.BuilderUserTree(this.txtdepart.Text, SOLLAZO_Employee_BLL.GetLoginKey(), userDepartList);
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
        Guid deptKey = new Guid(this.txtdepart.Text);
        bool flag = this.LoginModel.ee_role == (int)UserRole.DepartmentManager;
        // A department manager must manage both the department chosen in the form and the
        // department the stored room belongs to, so a room cannot be moved into or out of a
        // department they do not manage. The stored room is reloaded through the ViewState key for
        // this check.
        if (flag && (!this.userDepartList.Contains(deptKey) || !this.userDepartList.Contains(bll.GetModel(new Guid(ViewState["key"].ToString())).r_did)))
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
        // size only proves both fields parse as integers; the values actually used are converted
        // again below.
        if (!int.TryParse(txtr_size.Text, out size))
        {
            MessageBox.Show(this.Page, "错误！面积无效的数值格式！");
            return 3;
        }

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
        // The key comes from ViewState rather than a new Guid, so UpdateRoom targets the room
        // loaded on the first request.
        Guid key = new Guid(ViewState["key"].ToString());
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
        model.r_bespeak = this.rbZhuanyuan.Checked;
        //图片保存
        if (txtr_photo.HasFile)
        {
            string guid = Guid.NewGuid().ToString();
            string hzm = Path.GetExtension(txtr_photo.FileName).ToLower();
            if (!PageValidate.allowImgList.Contains(hzm))
            {
                MessageBox.Show(this.Page, string.Format("请上传{0}类型的图片!", string.Join(",", PageValidate.allowImgList)));
                return 3;
            }
            //图片存放位置
            string filepath = string.Format("/photo/Room/{0}{1}", key, hzm);
            txtr_photo.SaveAs(Server.MapPath(string.Format("~/{0}", filepath)));
            // The ud query value is the save time as yyyyMMddHHmmss, so the stored URL changes
            // after each upload even though the path stays the same.
            model.r_photo = string.Format("{0}?ud={1}", filepath, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }
        model.r_cdate = cdate;
        model.r_disable = this.cbDisable.Checked;
        //会议室设备
     
        SOLLAZO_Room_Equipment_BLL eBLL = new SOLLAZO_Room_Equipment_BLL();
        List<SOLLAZO_Room_Equipment_Model> listResulte = new List<SOLLAZO_Room_Equipment_Model>();
        // The equipment list is rebuilt from the current ticks, each row with a fresh id and the
        // room's key.
        foreach (ListItem listItem in cblEquipment.Items)
        {
            if (listItem.Selected)
            {
                SOLLAZO_Room_Equipment_Model reModel = new SOLLAZO_Room_Equipment_Model();
                reModel.rr_id = Guid.NewGuid();
                reModel.rr_eid = new Guid(listItem.Value);
                reModel.rr_rid = model.r_id;
                reModel.rr_name = listItem.Text;
                reModel.rr_note = string.Empty;

                reModel.rr_cdate = DateTime.Now;
                reModel.rr_udate = DateTime.Now;

                listResulte.Add(reModel);
            }
        }

        if (rBLL.UpdateRoom(model, listResulte))
        {
            return 1;
        }
        return 2;
    }
}
