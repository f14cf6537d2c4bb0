/*
 * Admin page that creates a bookable equipment record. Page_Load fills the admin dropdown on first
 * load. Submit runs Save, which returns 1 when the insert succeeds (redirect to the list), 2 when
 * it fails (error message), or 3 when input is rejected (Save has already shown its own message).
 * Save checks lengths, builds the model, and chooses a storage path for an uploaded image. It then
 * inserts the record, writes the image only after a successful insert, and adds one whole-day
 * usage row for each date posted in the "date" form field.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using EB_BLL;
using EvmeTix;
using EldaTor;

/// <summary>
/// 【用户管理】新建预约设备
/// </summary>
public class sysadmin_EquipmentCreate : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader;
    protected System.Web.UI.WebControls.TextBox txte_name;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfve_name;
    protected System.Web.UI.WebControls.FileUpload fuImg;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvimg;
    protected System.Web.UI.WebControls.DropDownList ddlSaAdmin;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvsaadmin;
    protected System.Web.UI.WebControls.TextBox txt_min;
    protected System.Web.UI.WebControls.TextBox txt_max;
    protected System.Web.UI.WebControls.TextBox txt_before2;
    protected System.Web.UI.WebControls.TextBox txt_before;
    protected System.Web.UI.WebControls.TextBox txt_fee;
    protected System.Web.UI.WebControls.RegularExpressionValidator revfee;
    protected System.Web.UI.WebControls.TextBox txte_note;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfve_note;
    protected System.Web.UI.WebControls.CheckBox chke_allow;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm form;
    protected sadmin_NewFooter NewFooter;

    #region 页面加载
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, including postbacks, before any control is touched.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // Binding only on the first load keeps the chosen admin across the submit postback,
        // because rebinding would reset the selection.
        if (!IsPostBack)
        {
            SOLLAZO_SystemAdmin_BLL sysAdminBLL = new SOLLAZO_SystemAdmin_BLL();
            DataTable dataTable = sysAdminBLL.GetOptions();
            ddlSaAdmin.DataTextField = "sa_name";
            ddlSaAdmin.DataValueField = "sa_id";
            ddlSaAdmin.DataSource = dataTable;
            ddlSaAdmin.DataBind();
            // The blank item is added after binding and selected, so by default no admin is chosen
            // and Save leaves e_said unset.
            ddlSaAdmin.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
            ddlSaAdmin.SelectedValue = "";
        }
    }
    #endregion

    #region 提交
    /// <summary>
    /// 提交
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Result 3 needs no handling here because Save has already shown a message for it.
        int result = Save();
        if (result == 1)
        {
            Response.Redirect("Equipment.aspx", true);
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    #endregion

    #region 保存

    /// <summary>
    /// 保存
    /// </summary>
    private int Save()
    {
        //判断是否超过字符
        int maxLength = 50;
        int maxLength1 = 255;
        // Lengths are checked before any value is used, so an over-long entry is rejected and
        // nothing is saved. For example, a 60-character name gives a message quoting the limit of
        // 50 and the current count of 60.
        if (txte_name.Text.Length > maxLength)
        {
            MessageBox.Show(this.Page, "预约设备名称最多只能填写" + maxLength + "个字符！当前" + txte_name.Text.Length + "字符");
            return 3;
        }
        if (txte_note.Text.Length > maxLength1)
        {
            MessageBox.Show(this.Page, "备注最多只能填写" + maxLength1 + "个字符！当前" + txte_note.Text.Length + "字符");
            return 3;
        }

        //获取数据
        string name = PageValidate.InputText(txte_name.Text, maxLength);
        string note = PageValidate.InputText(txte_note.Text, maxLength1);
        bool isOpen = chke_allow.Checked;
        DateTime cDate = System.DateTime.Now;
        DateTime uDate = System.DateTime.Now;
        SOLLAZO_Equipment_Model Model = new SOLLAZO_Equipment_Model();
        SOLLAZO_Equipment_BLL BLL = new SOLLAZO_Equipment_BLL();

        //是否保存新上传的图片
        string serverFile = string.Empty;
        if (fuImg.HasFile)
        {
            // The extension is compared in lower case, so ".JPG" and ".jpg" are treated alike.
            string fileEx = Path.GetExtension(fuImg.FileName);//扩展名
            if (!PageValidate.allowImgList.Contains(fileEx.ToLower()))
            {
                MessageBox.Show(this.Page, "请上传 .jpg .jpeg .png .gif 格式的图片");
                return 3;
            }
            //保存到服务器
            string year = DateTime.Now.Year.ToString();
            string month = DateTime.Now.Month.ToString();
            // Uploads are grouped by year and month without zero padding, so month 3 gives a
            // folder named "3", not "03".
            string newPath = string.Format("/upload/equipment/{0}/{1}", year, month);//目录
            string newRealPath = Server.MapPath(string.Format("~/{0}", newPath));
            if (!Directory.Exists(newRealPath))
            {
                Directory.CreateDirectory(newRealPath);//目录不存在创建
            }
            // A GUID file name stops two uploads with the same client file name from overwriting
            // each other.
            Guid newName = Guid.NewGuid();//新文件名
            //文件保存路径
            serverFile = string.Format("{0}/{1}{2}", newRealPath, newName, fileEx);
            //保存在数据库的地址
            string newDbImage = string.Format("{0}/{1}{2}", newPath, newName, fileEx);
            //保存地址
            Model.e_img = newDbImage;
        }

        //创建设备
        int eNo = 0;
        int eTop = 0;
        int eLeft = 0;
        // The id is generated here so the usage rows created below can reference the new
        // equipment.
        Model.e_id = Guid.NewGuid();
        Model.e_name = name;
        Model.e_note = note;
        Model.e_allow = isOpen;
        Model.e_cdate = cDate;
        Model.e_udate = uDate;
        Model.e_eno = eNo;
        Model.e_top = eTop;
        Model.e_left = eLeft;
        // Optional fields are set only when filled in. The Guid constructor, int.Parse and
        // decimal.Parse throw on text they cannot parse.
        if (!string.IsNullOrEmpty(ddlSaAdmin.SelectedValue))
        {
            Model.e_said = new Guid(ddlSaAdmin.SelectedValue);
        }
        if (!string.IsNullOrEmpty(txt_max.Text))
        {
            Model.e_max = int.Parse(txt_max.Text);
        }
        if (!string.IsNullOrEmpty(txt_min.Text))
        {
            Model.e_min = int.Parse(txt_min.Text);
        }
        if (!string.IsNullOrEmpty(txt_before.Text))
        {
            Model.e_before = int.Parse(txt_before.Text);
        }
        if (!string.IsNullOrEmpty(txt_before2.Text))
        {
            Model.e_before2 = int.Parse(txt_before2.Text);
        }
        if (!string.IsNullOrEmpty(txt_fee.Text))
        {
            Model.e_fee = decimal.Parse(txt_fee.Text);
        }
        bool isSuccess = BLL.Add(Model);
        // The image is written only after the record is saved, so a failed insert leaves no file.
        // MakeSmallImg reads the upload stream and writes to serverFile with width and height of
        // 200, in JPEG format.
        if (isSuccess && serverFile != string.Empty)
        {
            //创建缩略图
            int thumbWidth = 200;//宽度
            int thumbHeight = 200;//高度
            ImageOper.MakeSmallImg(fuImg.FileContent, serverFile, thumbWidth, thumbHeight, ImageFormat.Jpeg);
        }

        SOLLAZO_UseDate_BLL AllBLL = new SOLLAZO_UseDate_BLL();
        SOLLAZO_EquipmentUse_BLL useBLL = new SOLLAZO_EquipmentUse_BLL();
        // "date" is a comma-separated list such as "d1,d2". Each entry goes through
        // DateTime.Parse, which throws on an entry it cannot parse.
        string time = Request["date"];
        if (!string.IsNullOrEmpty(time))
        {
            string[] date = time.Split(',');
            for (int i = 0; i < date.Length; i++)
            {
                SOLLAZO_UseDate_Model AllModel = new SOLLAZO_UseDate_Model();
                SOLLAZO_EquipmentUse_Model useModel = new SOLLAZO_EquipmentUse_Model();
                // isExist skips a date already recorded for this equipment, so a date repeated in
                // the list adds its rows only once.
                if (!AllBLL.isExist(System.DateTime.Parse(date[i]), Model.e_id.ToString()))
                {
                    AllModel.ud_id = Guid.NewGuid();
                    AllModel.ud_date = System.DateTime.Parse(date[i]);
                    AllModel.ud_eid = Model.e_id;
                    AllBLL.Add(AllModel);

                    useModel.eu_id = Guid.NewGuid();
                    useModel.eu_eid = Model.e_id;
                    useModel.eu_udid = AllModel.ud_id;
                    // The usage covers the whole day, from 00:00 to 23:59 of that date, and is
                    // linked to the date row through eu_udid.
                    useModel.eu_start =System.DateTime.Parse( date[i]+" 00:00");
                    useModel.eu_end = System.DateTime.Parse(date[i] + " 23:59");
                    useModel.eu_cdate = cDate;
                    useModel.eu_edate = cDate;
                    useBLL.Add(useModel);

                }
            }
             
        }
         
        // The return value reflects only the main insert, not the image or the date rows.
        if (!isSuccess)
        {
            return 2;
        }

        return 1;
    }
    #endregion
}
