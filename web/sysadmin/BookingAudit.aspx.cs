/*
 * Serves a booking-review page for system administrators, both as a JSON endpoint and as a normal
 * Web Forms page. A request carrying hfbid, bu and hfauditType is answered with a JSON object of
 * state and data, approving or rejecting the booking, and then ends. Otherwise an id parameter
 * loads the booking, its user, equipment, project and booked times into the page controls.
 * Postback buttons repeat the approve or reject work, using the booking id kept in the hidden
 * field hfbid. Every path starts with the admin login check.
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
using EvmeTix;
using EB_BLL;
using EldaTor;
using Jayrock.Json;

public partial class sysadmin_BookingAudit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // All three parameters must be non-empty for the JSON branch, so an ordinary page request
        // with only id falls through to the display code.
        if(!string.IsNullOrEmpty(Request["hfbid"]) && !string.IsNullOrEmpty(Request["bu"]) && !string.IsNullOrEmpty(Request["hfauditType"]))
        {
            // A malformed hfbid makes the Guid constructor throw a FormatException, and no JSON
            // reply is written.
            Guid bid = new Guid(Request["hfbid"]);
            string hfauditType = Request["hfauditType"];
            JsonObject obj = new JsonObject();
            // The value "1" approves the booking with allocated usage times. Any other value
            // rejects it with a note.
            if (hfauditType == "1")
            {
                List<SOLLAZO_EquipmentUse_Model> usemodelList = new List<SOLLAZO_EquipmentUse_Model>();
                string times = Request["bu"];
                if (string.IsNullOrEmpty(times))
                {
                    OutError("请设置分配使用时间！");
                }

                // bu lists the suffixes of the submitted time fields. For example, "3,5" reads
                // st3/et3 and st5/et5 and builds two usage records.
                string[] numArray = times.Split(',');
                // One timestamp is taken before the loop, so every record in the batch gets the
                // same created and edited time.
                DateTime now = DateTime.Now;

                SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
                SOLLAZO_Booking_Model model = new SOLLAZO_Booking_Model();
                model = bll.GetModel(bid);
                foreach (string s in numArray)
                {
                    SOLLAZO_EquipmentUse_Model useModel = new SOLLAZO_EquipmentUse_Model();
                    useModel.eu_id = System.Guid.NewGuid();
                    useModel.eu_bid = bid;
                    // The project link is copied only when the booking has a project id.
                    if (!model.DBNull_b_pid)
                    {
                        useModel.eu_pid = model.b_pid;
                    }
                    // Convert.ToDateTime returns DateTime.MinValue for a missing field and throws
                    // on text it cannot parse.
                    useModel.eu_start = Convert.ToDateTime(Request[string.Format("st{0}", s)]);
                    useModel.eu_end = Convert.ToDateTime(Request[string.Format("et{0}", s)]);
                    useModel.eu_cdate = now;
                    useModel.eu_edate = now;
                    usemodelList.Add(useModel);
                }

                SOLLAZO_Booking_BLL userbll = new SOLLAZO_Booking_BLL();
                // An empty string from BookingSuccess means success. Any other text is the error
                // message sent back to the client.
                string strError = userbll.BookingSuccess(bid, usemodelList);
                if (strError == string.Empty)
                {
                    obj.Accumulate("state", 1);
                    obj.Accumulate("data", bid);
                }
                else
                {
                    obj.Accumulate("state", -1);
                    obj.Accumulate("data", strError);
                }
            }
            else
            {
                string txtNotVerifyNote = EvmeTix.PageValidate.InputText(Request["txtNotVerifyNote"], 255);

                SOLLAZO_Booking_BLL userbll = new SOLLAZO_Booking_BLL();
                string strError = userbll.AdminVerifyFail(bid, txtNotVerifyNote);
                if (strError == string.Empty)
                {
                    obj.Accumulate("state", 1);
                    obj.Accumulate("data", bid);
                }
                else
                {
                    obj.Accumulate("state", -1);
                    obj.Accumulate("data", strError);
                }
            }
            // Response.End stops the request here, so the display code below never runs for a JSON
            // call.
            Response.Write(obj);
            Response.End();
        }
        if (!String.IsNullOrEmpty(Request["id"]))
        {
            SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
            SOLLAZO_Booking_Model model = bll.GetModel(new Guid(Request["id"].ToString()));
            // Response.End also stops the request here, so the field accesses below only run when
            // the booking exists.
            if (model == null)
            {
                Response.Write("信息已不存在！");
                Response.End();
            }
            // A booking already passed by both verifications is sent to the completion page
            // instead of being reviewed again.
            if (model.b_mVerify == (int)Verify.Passed && model.b_tVerify == (int)Verify.Passed)
            {
                Response.Redirect("BookingAuditComplete.aspx");
            }
            // The hidden field carries the booking id into the postback handlers, which rebuild
            // their Guid from it.
            this.hfbid.Value = model.b_id.ToString();

            SOLLAZO_User_BLL ubll = new SOLLAZO_User_BLL();
            this.litUser.Text = ubll.GetModel(model.b_uid).u_name;

            SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
            SOLLAZO_Equipment_Model emodel = ebll.GetModel(model.b_eid);
            this.ddlb_eid.Text = ebll.GetModel(model.b_eid).e_name;

            this.txtb_note.Text = model.DBNull_b_note ? String.Empty : model.b_note;

            this.txtb_stype.Text = SOLLAZO_Booking_BLL.GetTimeDistributionModeName(model.b_stype);
            this.txtb_start.Text = model.DBNull_b_start ? String.Empty : model.b_start.ToString("yyyy-MM-dd HH:mm");
            this.txtb_end.Text = model.DBNull_b_end ? String.Empty : model.b_end.ToString("yyyy-MM-dd HH:mm");
            this.txtb_btime.Text = model.DBNull_b_btime ? String.Empty : model.b_btime.ToString();
            this.labCDate.Text = model.b_cdate.ToString("yyyy-MM-dd HH:mm");

            // The fixed start and end panel is hidden when the booking uses the distribution time
            // mode.
            if (model.b_stype == (int)UseTimeDistribution.Distribution)
            {
                Panel_Time.Visible = false;
            }

            this.hfeid.Value = model.b_eid.ToString();
            this.hfstype.Value = model.b_stype.ToString();
            // Builds one line of equipment rules by appending only those limits that are not null
            // in the database. Each limit is followed by a separator, except the fee.
            string xinxi = "";
            if (emodel.DBNull_e_min == false)
            {
                xinxi += "最短预约时间：" + emodel.e_min + "分钟；";
            }
            if (emodel.DBNull_e_max == false)
            {
                xinxi += "最长预约时间：" + emodel.e_max + "分钟；";
            }
            if (emodel.DBNull_e_before2 == false)
            {
                xinxi += "提前" + emodel.e_before2 + "天预约；";
            }
            if (emodel.DBNull_e_before == false)
            {
                xinxi += "最长提前" + emodel.e_before + "天预约；";
            }
            if (emodel.DBNull_e_fee == false)
            {
                xinxi += "收费标准：" + emodel.e_fee + "元/小时";
            }
            txt_info.Text = xinxi;
            SOLLAZO_SystemAdmin_BLL sllb = new SOLLAZO_SystemAdmin_BLL();
            SOLLAZO_SystemAdmin_Model sllodel = sllb.GetModel(emodel.e_said);
            this.txt_admin.Text = sllodel.sa_name;
            SOLLAZO_BookingTime_BLL bllbooking = new SOLLAZO_BookingTime_BLL();
            // The repeater lists the time slots stored for this booking, looked up by the raw id
            // string from the query.
            DataTable dt = bllbooking.GetTimeList(Request["id"].ToString());
            rpt_btime.DataSource = dt;
            rpt_btime.DataBind();
            SOLLAZO_Project_BLL projbll = new SOLLAZO_Project_BLL();
            // The project fields are filled only when a project record is found for the booking's
            // project id.
            SOLLAZO_Project_Model projmodel = projbll.GetModel(model.b_pid);
            if (projmodel != null)
            {
                this.txt_pname.Text = projmodel.p_name;
                this.txt_pcontent.Text = projmodel.p_content;
            }
        }
        else
        {
            // Without id, the page writes a plain-text message and ends.
            Response.Write("无效参数！");
            Response.End();
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
    }
    protected void btnNot_Click(object sender, EventArgs e)
    {
        string note = EvmeTix.PageValidate.InputText(txtNotVerifyNote.Text, 255);
        ValidFail(note);
    }

    /// <summary>
    /// Rejects the booking held in hfbid. On an error it shows a message box and stays on the page.
    /// On success it redirects to the completion page, and the true argument ends the response.
    /// </summary>
    private void ValidFail(string note)
    {
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();

        Guid bid = new Guid(this.hfbid.Value);

        string strError = bll.AdminVerifyFail(bid, note);
        if (strError != string.Empty)
        {
            MessageBox.Show(this, strError);
            return;
        }
        Response.Redirect(string.Format("BookingAuditComplete.aspx?id={0}", bid), true);
    }
    /// <summary>
    /// Postback version of the approve path. It reads bu and the st/et fields from the posted form
    /// in the same way as the JSON branch.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Guid bid = new Guid(this.hfbid.Value);
        List<SOLLAZO_EquipmentUse_Model> usemodelList = new List<SOLLAZO_EquipmentUse_Model>();
        string times = Request["bu"];
        if (string.IsNullOrEmpty(times))
        {
            OutError("请设置分配时间！");
        }

        string[] numArray = times.Split(',');
        DateTime now = DateTime.Now;

        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        SOLLAZO_Booking_Model model = bll.GetModel(bid); 
        foreach(string s in numArray)
        {
            SOLLAZO_EquipmentUse_Model useModel = new SOLLAZO_EquipmentUse_Model();
            useModel.eu_id = System.Guid.NewGuid();
            useModel.eu_bid = bid;
            // Unlike the JSON branch, this path assigns the project id whether or not it is null.
            useModel.eu_pid = model.b_pid;
            useModel.eu_start = Convert.ToDateTime(Request[string.Format("st{0}", s)]);
            useModel.eu_end = Convert.ToDateTime(Request[string.Format("et{0}", s)]);
            useModel.eu_cdate = now;
            useModel.eu_edate = now;
            usemodelList.Add(useModel);
        }

        SOLLAZO_Booking_BLL userbll = new SOLLAZO_Booking_BLL();
        string strError = userbll.BookingSuccess(bid, usemodelList);
        JsonObject obj = new JsonObject();
        if (strError == string.Empty)
        {
            // A successful approval ends the response with a redirect. A failure is returned as a
            // JSON error through OutError.
            Response.Redirect(string.Format("BookingAuditComplete.aspx?id={0}", bid), true);
        }
        else
        {
            OutError(strError);
        }
    }

    /// <summary>
    /// Writes a JSON object with state -1 and the message, then calls Response.End. That call ends
    /// the request, so callers need no return after it.
    /// </summary>
    private void OutError(string msg)
    {
        JsonObject obj = new JsonObject();
        obj.Accumulate("state", -1);
        obj.Accumulate("data", msg);
        Response.Write(obj);
        Response.End();
    }
}
