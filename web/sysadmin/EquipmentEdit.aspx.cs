using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using EvmeTix;
using System.IO;
using Jayrock.Json;

public class sysadmin_EquipmentEdit : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader;
    protected TextBox txte_name;
    protected RequiredFieldValidator rfve_name;
    protected FileUpload fuImg;
    protected DropDownList ddlSaAdmin;
    protected RequiredFieldValidator rfvsaadmin;
    protected System.Web.UI.WebControls.Image ImagePhoto;
    protected TextBox txt_min;
    protected TextBox txt_max;
    protected TextBox txt_before2;
    protected TextBox txt_before;
    protected TextBox txt_fee;
    protected RegularExpressionValidator revfee;
    protected TextBox txte_note;
    protected RequiredFieldValidator rfve_note;
    protected Repeater rpt_date;
    protected CheckBox chke_allow;
    protected Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm from1;
    protected sadmin_NewFooter NewFooter;

    public SOLLAZO_Equipment_Model model;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This call comes first, ahead of both the delete branch and the edit form, so whatever it
        // does applies to every request that reaches this page.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // Loading runs only on the first request. On a postback the controls keep their values
        // through view state, and the click handler does the saving.
        if (!IsPostBack)
        {
            // The delete branch writes a small JSON object and ends the response, so the
            // form-loading code below never runs for such a request.
            if (Request["deleteudid"] != null)
            {
                JsonObject jo = new JsonObject();
                string id = Request["deleteudid"];
                SOLLAZO_UseDate_BLL udbll = new SOLLAZO_UseDate_BLL();
                SOLLAZO_EquipmentUse_BLL ebll = new SOLLAZO_EquipmentUse_BLL();
                // The usage row is found through the date id and deleted before the date row
                // itself is deleted.
                ebll.Delete(ebll.GetUseDateEuId(id));
                udbll.Delete(new string[] { id });

                // The reply carries state -1 whatever the two deletes did.
                jo.Accumulate("state", -1);
                Response.Write(jo);
                Response.End();
            }
            if (Request["id"] != null)
            {
                // The id is kept in ViewState because Save reads it from there on the postback,
                // when this block no longer runs.
                ViewState["key"] = Request["id"].ToString();
                SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
                
                // A query value that is not a GUID makes the Guid constructor throw a
                // FormatException before any lookup happens.
                model = ebll.GetModel(new Guid(ViewState["key"].ToString()));
                if (model == null) { Response.Write("信息已不存在！"); Response.End(); }
                // Each box is left empty when the model flags its column as DB null. Numbers
                // become text through + "", so 5 is shown as "5".
                txte_name.Text = model.DBNull_e_name ? string.Empty : model.e_name;
                txte_note.Text = model.DBNull_e_note ? string.Empty : model.e_note;
                chke_allow.Checked = model.DBNull_e_allow ? false : model.e_allow == true;
                if (!model.DBNull_e_img)
                {
                    ImagePhoto.ImageUrl = model.e_img;
                }
                txt_min.Text = model.DBNull_e_min ? "" : model.e_min + "";
                txt_max.Text = model.DBNull_e_max ? "" : model.e_max + "";
                txt_before.Text = model.DBNull_e_before ? "" : model.e_before + "";
                txt_before2.Text = model.DBNull_e_before2 ? "" : model.e_before2 + "";
                txt_fee.Text = model.DBNull_e_fee ? "" : model.e_fee + "";

                SOLLAZO_UseDate_BLL usedatebll = new SOLLAZO_UseDate_BLL();
                // Existing booking dates for this equipment are bound to the repeater, using the
                // raw request id.
                System.Data.DataTable datedt = usedatebll.GetOptions(Request["id"].ToString());
                rpt_date.DataSource = datedt;
                rpt_date.DataBind();

                SOLLAZO_SystemAdmin_BLL sadminbll = new SOLLAZO_SystemAdmin_BLL();
                System.Data.DataTable sadmintb = sadminbll.GetOptions();
                ddlSaAdmin.DataTextField = "sa_name";
                ddlSaAdmin.DataValueField = "sa_id";
                ddlSaAdmin.DataSource = sadmintb;
                ddlSaAdmin.DataBind();
                // A blank item is added after binding and selected by default, so equipment with
                // no admin shows an empty choice. A stored e_said then replaces it, and ASP.NET
                // throws if that id is not among the bound items.
                ddlSaAdmin.Items.Add(new ListItem("", ""));
                ddlSaAdmin.SelectedValue = "";
                if (!model.DBNull_e_said)
                {
                    ddlSaAdmin.SelectedValue = model.e_said.ToString();
                }


            }
            else
            {
                // A request without an id gets only this message.
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Save returns 3 after it has already shown its own message, so neither branch runs and
        // the page is simply shown again.
        int s = Save();
        if (s == 1)
        {
            Response.Redirect("Equipment.aspx");

        }
        else if (s == 2)
        {

            MessageBox.Show(this, "错误！保存失败");
        }
    }
    /// <returns>3未保存，1已保存，2保存失败</returns>
    private int Save()
    {
        // Lengths are checked on the raw text first, so an overlong entry stops the save with a
        // message and returns 3. InputText is then given the same 50 and 255 limits.
        if (this.txte_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "预约设备名称最多只能填写50个字符！当前" + this.txte_name.Text.Length + "字符");
            return 3;
        }
        if (this.txte_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "备注最多只能填写255个字符！当前" + this.txte_note.Text.Length + "字符");
            return 3;
        }
        string e_name = PageValidate.InputText(txte_name.Text, 50);
        string e_note = PageValidate.InputText(txte_note.Text, 255);
        bool e_allow = chke_allow.Checked;
        // The same timestamp is reused later as the creation and edit time of usage rows.
        DateTime e_cdate = System.DateTime.Now;
        DateTime e_udate = System.DateTime.Now;

        // A fresh model is filled and passed to Update rather than the stored one. e_eno, e_top
        // and e_left are set to 0 here, and e_img is set only when a file is uploaded.
        SOLLAZO_Equipment_Model model = new SOLLAZO_Equipment_Model();
        SOLLAZO_Equipment_BLL m_Bll = new SOLLAZO_Equipment_BLL();


        string imgAdd = string.Empty;
        string imgDelete = string.Empty;

        model.e_id = new Guid(ViewState["key"].ToString());
        // With a new file, the current record is read so its old image path can be removed once
        // the update succeeds.
        if (fuImg.HasFile)
        {
            SOLLAZO_Equipment_Model q_model = m_Bll.GetModel(model.e_id);
            if (!string.IsNullOrEmpty(q_model.e_img))
            {
                imgDelete = q_model.e_img;
            }




            // The extension is lowercased before the lookup, so "Photo.JPG" gives ".jpg". A file
            // name with no extension gives "".
            string strExt = System.IO.Path.GetExtension(fuImg.FileName);
            if (!PageValidate.allowImgList.Contains(strExt.ToLower()))
            {
                MessageBox.Show(this.Page, "请上传 .jpg .jpeg .png .gif 格式的图片");
                return 3;
            }

            // Month and year are not zero-padded, so month 3 gives a folder ending "/3".
            string folder = string.Format("/upload/equipment/{0}/{1}", DateTime.Now.Year, DateTime.Now.Month);
            string folderServer = Server.MapPath(string.Format("~/{0}", folder));
            if (!Directory.Exists(folderServer))
            {
                Directory.CreateDirectory(folderServer);
            }
            // The GUID name keeps uploads from colliding. imgAdd is the physical path for writing
            // and orPhoto is the site-relative path stored in e_img. Nothing is written yet.
            Guid filename = Guid.NewGuid();
            imgAdd = string.Format("{0}/{1}{2}", folderServer, filename, strExt);

            string orPhoto = string.Format("{0}/{1}{2}", folder, filename, strExt);
            model.e_img = orPhoto;




        }


        model.e_name = e_name;
        model.e_note = e_note;
        model.e_allow = e_allow;
        model.e_cdate = e_cdate;
        model.e_udate = e_udate;
        model.e_eno = 0;
        model.e_top = 0;
        model.e_left = 0;

        // An empty selection leaves e_said unset on the model.
        if (!string.IsNullOrEmpty(ddlSaAdmin.SelectedValue))
        {
            model.e_said = new Guid(ddlSaAdmin.SelectedValue);
        }
        // A blank box marks the column DB null. Non-blank text goes through int.Parse, which
        // throws a FormatException for input such as "abc".
        if (!string.IsNullOrEmpty(txt_max.Text))
        {
            model.e_max = int.Parse(txt_max.Text);
        }
        else
        {
            model.DBNull_e_max = true;
        }
        if (!string.IsNullOrEmpty(txt_min.Text))
        {
            model.e_min = int.Parse(txt_min.Text);
        }
        else
        {
            model.DBNull_e_min = true;
        }
        if (!string.IsNullOrEmpty(txt_before.Text))
        {
            model.e_before = int.Parse(txt_before.Text);
        }
        else
        {
            model.DBNull_e_before = true;
        }
        if (!string.IsNullOrEmpty(txt_before2.Text))
        {
            model.e_before2 = int.Parse(txt_before2.Text);
        }
        else
        {
            model.DBNull_e_before2 = true;
        }
        if (!string.IsNullOrEmpty(txt_fee.Text))
        {
            // decimal.Parse uses the current culture's number format.
            model.e_fee = decimal.Parse(txt_fee.Text);
        }
        else
        {
            model.DBNull_e_fee = true;
        }


        // The result decides the return code, but the date handling below runs whether the update
        // succeeded or not.
        bool reslut = m_Bll.Update(model);
        if (reslut)
        {
            //缩率图
            if (imgAdd != string.Empty)
            {
                // The uploaded stream is passed with 200, 200 and the JPEG format, with the
                // physical path built above as the target, whatever the original extension.
                ImageOper.MakeSmallImg(this.fuImg.FileContent, imgAdd, 200, 200, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            //删除老照片
            if (imgDelete != string.Empty)
            {
                try
                {
                    // Errors are swallowed, so a missing or locked old file does not turn a
                    // completed save into a failure.
                    File.Delete(Server.MapPath(string.Format("~/{0}", imgDelete)));
                }
                catch
                {

                }
            }
        }


        SOLLAZO_UseDate_BLL usedatebll = new SOLLAZO_UseDate_BLL();
        SOLLAZO_EquipmentUse_BLL ebll = new SOLLAZO_EquipmentUse_BLL();

        // date and udid are parallel comma-separated lists. Position i in udid holds the existing
        // row id for dates[i], or is empty for a new date. Three dates with udid "a,,b" update
        // rows a and b and add the middle date. A udid list shorter than date makes uids[i] throw.
        string date = Request["date"];
        string udid = Request["udid"];//数据库id，以时间顺序返回的值（无新添加时间）
        // Collects the dates rejected for overlap, joined by commas.
        string overTime = "";

        #region 房间编辑时间段
        if (!string.IsNullOrEmpty(date))
        {
            string[] dates = date.Split(',');
            string[] uids = udid.Split(',');

            for (int i = 0; i < dates.Length; i++)
            {
                SOLLAZO_UseDate_Model udmodel = new SOLLAZO_UseDate_Model();
                SOLLAZO_EquipmentUse_Model emodel = new SOLLAZO_EquipmentUse_Model();
                string uid = uids[i];
                // An existing row is touched only when its date changed. Unchanged dates skip the
                // overlap check entirely.
                if (!string.IsNullOrEmpty(uid))
                {
                    SOLLAZO_UseDate_Model hasudmodel = usedatebll.GetModel(new Guid(uid));
                    if (!hasudmodel.ud_date.Equals(DateTime.Parse(dates[i])))
                    {
                        // The whole day from 00:00 to 23:59 is tested. A non-empty result counts
                        // as a clash, so the date is recorded and the row is left as it was.
                        string isOverlap = ebll.isOverlap(model.e_id,DateTime.Parse(dates[i] + " 00:00"),DateTime.Parse(dates[i] + " 23:59"));
                        if(!string.IsNullOrEmpty(isOverlap))
                        {
                            if(!string.IsNullOrEmpty(overTime))
                            {
                                overTime += ",";
                            }
                            overTime += dates[i];
                        }
                        else{
                            // The date row is updated first. The usage row linked to it is then
                            // found by the same id and updated. Only eu_edate is set here, not
                            // eu_cdate.
                            udmodel.ud_id = new Guid(uid);
                            udmodel.ud_date = DateTime.Parse(dates[i]);
                            udmodel.ud_eid = model.e_id;
                            usedatebll.Update(udmodel);
                            emodel.eu_id = ebll.GetUseDateEuId(uid);
                            emodel.eu_eid = model.e_id;
                            emodel.eu_udid = udmodel.ud_id;
                            emodel.eu_start = DateTime.Parse(dates[i] + " 00:00");
                            emodel.eu_end = DateTime.Parse(dates[i] + " 23:59");
                            emodel.eu_edate = e_cdate;
                            ebll.Update(emodel);
                        }
                    }
                }
                else
                {
                    // A new date must pass the overlap check and also must not already exist for
                    // this equipment. A duplicate is skipped without a message.
                    string isOverlap = ebll.isOverlap(model.e_id, DateTime.Parse(dates[i] + " 00:00"), DateTime.Parse(dates[i] + " 23:59"));
                    if (!string.IsNullOrEmpty(isOverlap))
                    {
                        if (!string.IsNullOrEmpty(overTime))
                        {
                            overTime += ",";
                        }
                        overTime += dates[i];
                    }
                    else if (!usedatebll.isExist(DateTime.Parse(dates[i]), model.e_id.ToString()))
                    {
                        // Both rows get new ids. The usage row points to the date row through
                        // eu_udid, so the date row is added first.
                        udmodel.ud_id = Guid.NewGuid();
                        udmodel.ud_date = DateTime.Parse(dates[i]);
                        udmodel.ud_eid = model.e_id;
                        usedatebll.Add(udmodel);
                        emodel.eu_id = Guid.NewGuid();
                        emodel.eu_eid = model.e_id;
                        emodel.eu_udid = udmodel.ud_id;
                        emodel.eu_start = DateTime.Parse(dates[i] + " 00:00");
                        emodel.eu_end = DateTime.Parse(dates[i] + " 23:59");
                        emodel.eu_cdate = e_cdate;
                        emodel.eu_edate = e_cdate;
                        ebll.Add(emodel);
                    }
                }
            }
        }
        #endregion


        // Return 2 reflects only the equipment update. Date rows may already have been written
        // when it failed.
        if (!reslut) { return 2; }
        return 1;
    }
}
