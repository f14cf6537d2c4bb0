/*
 * Lets a logged-in user book one piece of equipment. On first load, it reads the equipment id from
 * the "be" request value, shows that equipment's name and keeps its id in ViewState. Without that
 * value, it redirects to EquipmentSelect.aspx. On submit, Save checks the note, the time
 * distribution type and, for fixed types, the start and end dates, then builds a booking model and
 * passes it to AddBooking. The click handler redirects to Booking.aspx only when Save returns 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;
using EldaTor;

public partial class user_CreateBooking : System.Web.UI.Page
{
    /// <summary>
    /// The login check runs on every request, postbacks included, while the form is filled only on
    /// the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户是否已经登陆
        SOLLAZO_User_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["be"]))
            {
                Guid tequipmentID = new Guid(Request["be"]);//预约设备的ID

                SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
                SOLLAZO_Equipment_Model emodel = ebll.GetModel(tequipmentID);
                if (emodel == null)
                {
                    Response.Write("预约设备已不存在！");
                    // Response.End stops the page here, so emodel.e_name below is not read when
                    // the equipment is missing.
                    Response.End();
                }

                EB_BLL.PT_AnswerQuestionnaire_BLL BLL1= new EB_BLL.PT_AnswerQuestionnaire_BLL();
                this.txtEName.Text = emodel.e_name;
                // Save reads this stored id back as the booking's equipment, so a submit depends
                // on this first-load step.
                ViewState.Add("key", emodel.e_id);
            }
            else
            {
                Response.Redirect("EquipmentSelect.aspx", true);
            }

        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();     //保存记录
        // Save returns 1 when saved and 3 when a message has already been shown to the user.
        if (result == 1) //成功保存
        {
            Response.Redirect("Booking.aspx", true);//转到预约设备页
        }
        else if (result == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        // For example, a 300-character note is rejected, and the message reports the current count
        // of 300.
        if (txtb_note.Text.Length>255)////预约说明
        {
            EvmeTix.MessageBox.Show(this.Page, "预约说明最多只能填写255个字符！当前" + txtb_note.Text.Length + "字符");
            return 3;
        }
        int v_SType;
        // This check means the Convert.ToInt32 call on the same text further down gets a value
        // that already parsed.
        if (!int.TryParse(txtb_stype.Text,out v_SType))
        {
            EvmeTix.MessageBox.Show(this.Page, "错误！时间分配方式无效的数值格式！");
            return 3;
        }

        int v_bMVerify =(int)Verify.NotVerify;//默认手机短信未验证
        int v_bVerify = (int)Verify.Passed;//默认为通过

        DateTime v_BCDate=DateTime.Now;//预约创建时间
        DateTime v_BUDate=DateTime.Now;//记录最后一次修改时间

        Guid v_bUser=SOLLAZO_User_BLL.GetLoginKey();//预约人ID
        Guid v_bEquipment= new Guid(ViewState["key"].ToString());//预约设备ID
        string v_bNote=EvmeTix.PageValidate.InputText(txtb_note.Text,255);//预约说明
        int v_bSType=Convert.ToInt32(txtb_stype.Text.Trim());//时间分配方式：0均分。1指定时间，2估计时间
        int v_bTime=Convert.ToInt32(txtb_btime.Text.Trim());//预约时间（默认15分钟为基准的参数）
        DateTime v_bStart=DateTime.MinValue;//预约开始时间
        DateTime v_bEnd= DateTime.MinValue; //预约结束时间
        // Only Fixed and Fixed_Distribution need dates; other types keep DateTime.MinValue and
        // skip these checks.
        if (v_bSType == (int)UseTimeDistribution.Fixed || v_bSType == (int)UseTimeDistribution.Fixed_Distribution)//如果时间分配方式是指定的
        {
            if (this.txtb_start.Text == "")
            {
                EvmeTix.MessageBox.Show(this.Page, "请填写指定预约的时间！");
                return 3;
            }
            if (this.txtb_end.Text == "")
            {
                EvmeTix.MessageBox.Show(this.Page, "请填写指定预约的时间！");
                return 3;
            }
            if (!DateTime.TryParse(this.txtb_start.Text, out v_bStart) || !DateTime.TryParse(this.txtb_end.Text, out v_bEnd))
            {
                EvmeTix.MessageBox.Show(this.Page, "错误！预约时间无效的日期格式！");
                return 3;
            }
        }
        SOLLAZO_Booking_Model model = new SOLLAZO_Booking_Model();
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();


        model.b_id = Guid.NewGuid();
        model.b_tVerify = v_bVerify;
        model.b_mVerify = v_bMVerify;
        model.b_uid = v_bUser;
        model.b_eid = v_bEquipment;
        model.b_note = v_bNote;
        model.b_stype = v_bSType;
        // This is the same condition as above, so start and end are copied only when they were
        // parsed.
        if(v_bSType == (int)UseTimeDistribution.Fixed || v_bSType == (int)UseTimeDistribution.Fixed_Distribution)//如果属于指定时间
        {
            model.b_start = v_bStart;
            model.b_end = v_bEnd;
        }
        model.b_cdate = v_BCDate;
        model.b_udate = v_BUDate;
        model.b_btime = v_bTime;

        string result = bll.AddBooking(model);//添加预约

        // AddBooking reports success with an empty string; any other text is shown to the user as
        // the error.
        bool bl = (result == string.Empty) ? true : false;//判断是否添加预约成功
        if (!bl)
        {
            EvmeTix.MessageBox.Show(this, result);
            return 3;
        }
        else
        {
            return (bl) ? 1 : 2;//成功返回1，否则返回2
        }
    }
}
