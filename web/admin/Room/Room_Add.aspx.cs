/*
 * Creates a meeting room from a form. On first load the equipment checkbox list is filled from the
 * equipment options. On submit, Save checks field lengths and numeric input and builds the room
 * model with a new id. It optionally stores a 600x600 resized photo named after that id and adds
 * one room-equipment link per checked item. It hands the room and links to AddRoom together.
 * Save's return code drives the handler: 1 redirects to the room list, 2 shows a save error, 3
 * means Save has already shown its own message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using EB_BLL;
using EldaTor;
using TorleNo;
using EvmeTix;

public partial class admin_Room_Room_Add : System.Web.UI.Page
{
    #region Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // Filled only on first load so that a postback keeps the user's checked items.
        if (!IsPostBack)
        {
            SOLLAZO_Equipment_BLL bll = new SOLLAZO_Equipment_BLL();
            DataTable dt = bll.GetOption();
            StaticOper.FillDwList(dt, cblEquipment, false);
        }
    }

    #endregion

    #region 公共方法

    /// <summary>
    /// 组织树状JS
    /// </summary>
    /// <returns>树状JS</returns>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dep_bll = new SOLLAZO_Department_BLL();
        return dep_bll.BuilderTree(Request["depart"]);
    }

    #endregion

    #region 保存操作

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // 1 means saved, 2 means AddRoom failed, and 3 means a validation message was already
        // shown, so nothing more is done.
        int returnKey = Save();
        if (returnKey == 1)
        {
            //添加成功
            Response.Redirect("Room.aspx", true);
        }
        else if (returnKey == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        #region 检测数据长度

        // Length limits are checked on the raw text, and they match the lengths later passed to
        // PageValidate.InputText.
        if (txtr_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "会议室名称最多只能填写50个字符！当前" + txtr_name.Text.Length + "字符");
            return 3;
        }

        int number = 0;
        // TryParse here only validates and its result is discarded; the values are parsed again
        // below with Convert.ToInt32 after Trim.
        if (!int.TryParse(txtr_size.Text, out number))
        {
            MessageBox.Show(this.Page, "错误！面积无效的数值格式！"); return 3;
        }
        if (!int.TryParse(txtr_maxNumber.Text, out number))
        {
            MessageBox.Show(this.Page, "错误！可容纳人数无效的数值格式！"); return 3;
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
        #endregion

        #region 数据

        string r_name = PageValidate.InputText(txtr_name.Text, 50);
        int r_size = Convert.ToInt32(txtr_size.Text.Trim());
        int r_maxNumber = Convert.ToInt32(txtr_maxNumber.Text.Trim());
        string r_position = PageValidate.InputText(txtr_position.Text, 255);
        string r_note = PageValidate.InputText(txtr_note.Text, 255);
        // Generated up front because the photo file name and every equipment link reuse this id.
        Guid r_id = Guid.NewGuid();
        DateTime r_cdate = DateTime.Now;
        DateTime r_udate = DateTime.Now;

        #endregion

        #region 验证照片格式

        // hfEmpID must hold a GUID string, or the Guid constructor throws here.
        SOLLAZO_Room_Model model = new SOLLAZO_Room_Model()
        {
            r_id = r_id,
            r_did = new Guid(hfEmpID.Text),
            r_name = r_name,
            r_size = r_size,
            r_maxNumber = r_maxNumber,
            r_position = r_position,
            r_note = r_note,
        };

        if (txtr_photo.HasFile)
        {
            // Lower-cased so that, e.g., "Pic.JPG" is compared as ".jpg" against the allowed list.
            string ext = System.IO.Path.GetExtension(txtr_photo.FileName).ToLower();
            if (!PageValidate.allowImgList.Contains(ext))
            {
                MessageBox.Show(this.Page, string.Format("请上传{0}类型的图片!", string.Join(",", PageValidate.allowImgList)));
                return 3;
            }

            // The file name is the room id plus the uploaded extension; the image is resized to
            // fit 600x600 and written to the mapped physical path.
            string serverpath = string.Format("/photo/Room/{0}{1}", r_id, ext);
            EvmeTix.ImageOper.MakeSmallImg(this.txtr_photo.FileContent, Server.MapPath(string.Format("~/{0}", serverpath)), 600, 600, System.Drawing.Imaging.ImageFormat.Jpeg);

            // The site-relative path is stored, and Room_Details uses it directly as an image URL.
            model.r_photo = serverpath;
        }

        #endregion

        #region Save

        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();

        model.r_cdate = r_cdate;
        model.r_udate = r_udate;

        // r_bespeak follows the rbZhuanyuan radio button and r_disable follows the checkbox.
        model.r_bespeak = rbZhuanyuan.Checked;
        model.r_disable = cbDisable.Checked;

        List<SOLLAZO_Room_Equipment_Model> list = new List<SOLLAZO_Room_Equipment_Model>();
        // One link per checked item, tied to the new room through rr_rid; each item value must
        // parse as a GUID.
        foreach (ListItem item in cblEquipment.Items)
        {
            if (item.Selected)
            {
                SOLLAZO_Room_Equipment_Model m = new SOLLAZO_Room_Equipment_Model();
                m.rr_id = Guid.NewGuid();
                m.rr_eid = new Guid(item.Value);
                m.rr_rid = model.r_id;
                m.rr_name = item.Text;
                m.rr_note = string.Empty;
                m.rr_cdate = DateTime.Now;
                m.rr_udate = DateTime.Now;
                list.Add(m);
            }
        }

        // Returns 2 on failure so that the click handler shows the save error.
        if (!bll.AddRoom(model, list))
            return 2;

        return 1;

        #endregion
    }

    #endregion

}
