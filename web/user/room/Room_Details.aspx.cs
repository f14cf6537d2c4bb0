/*
 * Shows one room, chosen by the id query value, as read-only details together with its equipment.
 * Plain users are redirected to NotPower. Department managers may only see rooms whose r_did is
 * one of their own departments. The room's fields fill the text boxes and photo, two labels
 * reflect its flags, and the rows from GetRoomEquipment are bound to rptEquipment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using EldaTor;
using EvmeTix;
using EB_BLL;

public partial class user_room_Room_Details : System.Web.UI.Page
{
    public SOLLAZO_Room_Model model;
    private SOLLAZO_Employee_Model LoginModel;
    private List<Guid> userDepartList;
    protected void Page_Load(object sender, EventArgs e)
    {
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();
        if (LoginModel.ee_role == (int)UserRole.User)
        {
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
        }
        else if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            SOLLAZO_Employee_Department_BLL departBll = new SOLLAZO_Employee_Department_BLL();
            userDepartList = departBll.GetDepartmentOfUserManager(SOLLAZO_Employee_BLL.GetLoginKey());
        }
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
            model = bll.GetModel(new Guid(Request["id"]));
            // For department managers, the room's r_did must be in userDepartList, or the request
            // ends at NotPower before any field is filled.
            if (LoginModel.ee_role == (int)UserRole.DepartmentManager && !userDepartList.Contains(model.r_did))
            {
                Response.Redirect("/user/NotPower.aspx", true);
                Response.End();
            }
            // Each DBNull_ flag marks a null column, which is shown as an empty box instead of the
            // model value.
            txtr_name.Text = model.DBNull_r_name ? string.Empty : model.r_name;
            txtr_size.Text = model.DBNull_r_size ? string.Empty : model.r_size.ToString();
            txtr_maxNumber.Text = model.DBNull_r_maxNumber ? string.Empty : model.r_maxNumber.ToString();
            txtr_position.Text = model.DBNull_r_position ? string.Empty : model.r_position;
            txtr_note.Text = model.DBNull_r_note ? string.Empty : model.r_note;
            imgr_photo.ImageUrl = model.DBNull_r_photo ? string.Empty : model.r_photo;

            // Each label is visible only while r_disable or r_bespeak is true.
            labdisable.Visible = model.r_disable;
            labbespeak.Visible = model.r_bespeak;

            SOLLAZO_Room_Equipment_BLL bll2 = new SOLLAZO_Room_Equipment_BLL();
            DataTable dt = bll2.GetRoomEquipment(model.r_id);   
            this.rptEquipment.DataSource = dt;
            this.rptEquipment.DataBind();
        }
        else
        {
            // Without an id, the response is just this plain message and then stops.
            Response.Write("无效参数");
            Response.End();
        }
    }
}
