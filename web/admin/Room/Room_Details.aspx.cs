/*
 * Shows one room read-only. It loads the room model for the id in the query string and copies its
 * fields into the controls, with a flagged database null shown as empty text. The disabled and
 * bespeak labels appear according to their flags, and the room's equipment is bound to a repeater.
 * Without an id it writes an invalid-parameter message and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EB_BLL;
using TorleNo;
using EvmeTix;
using EldaTor;

public partial class admin_Room_Room_Details : System.Web.UI.Page
{
    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            SOLLAZO_Room_BLL dep_bll = new SOLLAZO_Room_BLL();
            // id must be a GUID string, or the Guid constructor throws.
            SOLLAZO_Room_Model model = dep_bll.GetModel(new Guid(Request["id"]));
            //设定显示值
            txtr_name.Text = model.DBNull_r_name ? string.Empty : model.r_name;
            txtr_size.Text = model.DBNull_r_size ? string.Empty : model.r_size.ToString();
            txtr_maxNumber.Text = model.DBNull_r_maxNumber ? string.Empty : model.r_maxNumber.ToString();
            txtr_position.Text = model.DBNull_r_position ? string.Empty : model.r_position;
            txtr_note.Text = model.DBNull_r_note ? string.Empty : model.r_note;
            imgr_photo.ImageUrl = model.DBNull_r_photo ? string.Empty : model.r_photo;
            // The labels are only made visible or hidden; they carry no value.
            labdisable.Visible = model.r_disable;
            labbespeak.Visible = model.r_bespeak;

            SOLLAZO_Room_Equipment_BLL bll = new SOLLAZO_Room_Equipment_BLL();
            DataTable dt = bll.GetRoomEquipment(model.r_id);
            rptEquipment.DataSource = dt;
            rptEquipment.DataBind();

        }
        else
        {
            Response.Write("无效参数");
            Response.End();
        }
    }

    #endregion

}
