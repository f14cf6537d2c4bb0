/*
 * Lets a logged-in user book a piece of equipment. On first load, a request carrying "pid" is
 * answered with that project's content as JSON. A request carrying "be" fills the equipment name,
 * project list, constraint text and administrator name, and keeps the equipment id in ViewState.
 * Any other request is sent back to EquipmentSelect.aspx. On submit, Save validates the input and
 * builds a booking, which it inserts through AddBooking and, for fixed time distributions, follows
 * with extra time slots read from posted st/ed fields; btnSubmit_Click turns Save's result code
 * into a redirect or a message.
 */
using EB_BLL;
using EldaTor;
using EvmeTix;
using Jayrock.Json;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


/// <summary>
/// IRequiresSessionState gives the page read/write access to session state during its requests.
/// </summary>
public class weixin_CreateBooking : System.Web.UI.Page, IRequiresSessionState
{
    protected weixin_MyHeader MyHeader1;
    protected Label txtEName;
    protected Label txtinfo;
    protected Label txtadmin;
    protected DropDownList txtb_stype;
    protected RequiredFieldValidator rfvb_stype;
    protected RegularExpressionValidator revb_stype;
    protected DropDownList ddl_pid;
    protected RequiredFieldValidator rfvpid;
    protected TextBox txtb_btime;
    protected RequiredFieldValidator rfvb_btime;
    protected RegularExpressionValidator revb_btime;
    protected TextBox txtb_note;
    protected Button btnSubmit;
    protected HtmlForm from1;

    protected void Page_Load(object sender, EventArgs e)
    {
        //判断用户是否登录
        SOLLAZO_User_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            // A "pid" request is a lookup call answered with JSON, and Response.End stops the page
            // before any equipment loading runs.
            if (!string.IsNullOrEmpty(Request["pid"]))
            {
                string strKey = Request["pid"];
                SOLLAZO_Project_BLL pbll = new SOLLAZO_Project_BLL();
                // new Guid throws FormatException when pid is not in a GUID format.
                SOLLAZO_Project_Model pmodel = pbll.GetModel(new Guid(strKey));
                var result = new JsonObject();
                result.Accumulate("data", pmodel.p_content);
                Response.Write(result);
                Response.End();
            }

            //判断设备编号参数
            if (!string.IsNullOrEmpty(Request["be"]))
            {
                //获取设备ID
                Guid key = new Guid(Request["be"]);

                //获取设备详细信息
                SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
                SOLLAZO_Equipment_Model smodel = ebll.GetModel(key);

                // Response.End ends the request here, so the field reads below only run when the
                // equipment exists.
                if (smodel == null)
                {
                    Response.Write("预约设备已不存在！");
                    Response.End();
                }

                txtEName.Text = smodel.e_name;

                //错误原因【_ViewState_用来实现页面隐藏提交2次无法检查到的问题】
                ViewState["key"] = smodel.e_id;

                //加载项目
                SOLLAZO_Project_BLL pbll = new SOLLAZO_Project_BLL();
                DataTable dt = pbll.GetOptions();

                ddl_pid.Items.Clear();
                ddl_pid.DataTextField = "p_name";        // 显示值
                ddl_pid.DataValueField = "p_id";
                ddl_pid.DataSource = dt;
                ddl_pid.DataBind();
                // The empty item is appended after binding and selected, so no real project is
                // preselected.
                ddl_pid.Items.Add(new ListItem("", ""));       // 提示文字,无值
                ddl_pid.SelectedValue = "";

                //获取额外设备要求信息
                string str = "";
                // Each clause is appended only when its column is not DB null; e.g. e_min 30 and
                // e_fee 20 with the rest null give "最短预约时间：30分钟；收费标准：20元/小时".
                if (!smodel.DBNull_e_min)
                    str += "最短预约时间：" + Convert.ToString(smodel.e_min) + "分钟；";
                if (!smodel.DBNull_e_max)
                    str += "最长预约时间：" + Convert.ToString(smodel.e_max) + "分钟；";
                if (!smodel.DBNull_e_before2)
                    str += "提前" + Convert.ToString(smodel.e_before2) + "天预约；";
                if (!smodel.DBNull_e_before)
                    str += "最长提前" + smodel.e_before + "天预约；";
                if (!smodel.DBNull_e_fee)
                    str += "收费标准：" + smodel.e_fee + "元/小时";
                txtinfo.Text = str;

                //获取设备管理员姓名
                SOLLAZO_SystemAdmin_BLL sabll = new SOLLAZO_SystemAdmin_BLL();
                SOLLAZO_SystemAdmin_Model samodel = sabll.GetModel(smodel.e_said);
                txtadmin.Text = samodel.sa_name;
            }
            else
            {
                // endResponse true stops processing of this request after the redirect.
                Response.Redirect("EquipmentSelect.aspx", true);
            }
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    /// <summary>
    /// Save returns 1 on success and 2 when nothing was added; on 3 it has already shown its own
    /// message, so nothing more is done.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int state = Save();
        if (state == 1)
        {
            Response.Redirect("Booking.aspx", true);
        }
        else if (state == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        #region  各个参数初始化
        // Notes over 255 characters are rejected, and the message reports the current length.
        if (txtb_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "预约说明最多只能填写255个字符！当前" + txtb_note.Text.Length + "字符");
            return 3;
        }
        int stypeCheck;
        // The parsed value is discarded; the check only ensures that the Convert.ToInt32 of the
        // same text below cannot fail.
        if (!int.TryParse(txtb_stype.Text, out stypeCheck))
        {
            MessageBox.Show(this.Page, "错误！时间分配方式无效的数值格式！");
            return 3;
        }
        // A new booking starts with mVerify as NotVerify and tVerify as Passed.
        int b_mVerify = (int)Verify.NotVerify;
        int b_tVerify = (int)Verify.Passed;
        DateTime b_date = DateTime.Now;
        DateTime b_udate = DateTime.Now;
        Guid b_uid = SOLLAZO_User_BLL.GetLoginKey();
        // The equipment id comes from ViewState written on first load, so the postback uses the id
        // the form was built for rather than the query string.
        Guid b_eid = new Guid(ViewState["key"].ToString());
        string b_note = PageValidate.InputText(txtb_note.Text, 255);


        int b_stype = Convert.ToInt32(txtb_stype.Text.Trim()); //预约方式代码
        int b_btime = Convert.ToInt32(txtb_btime.Text.Trim()); //总共几个小时
        #endregion

        SOLLAZO_Booking_Model model = new SOLLAZO_Booking_Model();
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        model.b_id = Guid.NewGuid();
        model.b_tVerify = b_tVerify;
        model.b_mVerify = b_mVerify;
        model.b_uid = b_uid;
        model.b_eid = b_eid;
        model.b_note = b_note;
        model.b_stype = b_stype;
        model.b_pid = new Guid(ddl_pid.SelectedValue);
        model.b_cdate = b_date;
        model.b_udate = b_udate;

        model.b_btime = b_btime;
        bool isAdd = false;
        if (b_stype == (int)UseTimeDistribution.Fixed || b_stype == (int)UseTimeDistribution.Fixed_Distribution)
        {
            // bu is a comma-separated list of slot suffixes. The first entry's slot is always read
            // from st0/ed0, whatever its text, and later entries read st{token}/ed{token}. E.g.
            // bu="0,3,5" stores the booking with st0/ed0 and two BookingTime rows from st3/ed3 and
            // st5/ed5.
            string strToKen = Request["bu"];
            string[] arrayStr = strToKen.Split(',');
            for (int i = 0; i < arrayStr.Length; i++)
            {
                if (i == 0)
                {
                    #region 第一次提交的数据保存到数据库
                    model.b_start = DateTime.Parse(Request["st0"]);
                    model.b_end = DateTime.Parse(Request["ed0"]);
                    //插入数据库
                    var error = bll.AddBooking(model);
                    // AddBooking signals success with an empty string; any other text is the error
                    // shown to the user.
                    isAdd = (error == String.Empty);
                    #endregion
                    if (!isAdd)
                    {
                        MessageBox.Show(this, error);
                        return 3;
                    }
                }
                else
                {
                    var btbll = new SOLLAZO_BookingTime_BLL();
                    var btmodel = new SOLLAZO_BookingTime_Model();
                    btmodel.bt_id = Guid.NewGuid();
                    // Each extra slot is linked to the booking inserted in the first iteration
                    // through its b_id.
                    btmodel.bt_bid = model.b_id;
                    btmodel.bt_start = DateTime.Parse(Request["st" + arrayStr[i]]);
                    btmodel.bt_end = DateTime.Parse(Request["ed" + arrayStr[i]]);
                    btbll.Add(btmodel);
                }
            }
        }
        else if (b_stype == (int)UseTimeDistribution.Distribution)
        {
            //插入数据库
            var error = bll.AddBooking(model);
            isAdd = (error == String.Empty);
            if (!isAdd)
            {
                MessageBox.Show(this, error);
                return 3;
            }
        }
        // An stype matching none of the three distributions leaves isAdd false and yields 2.
        if (!isAdd)
        {
            return 2;
        }
        return 1;
    }
}
