/*
 * Admin page for editing one room, identified by the "id" query value. On first load it stores
 * that id in ViewState, copies the room's fields, department id and equipment choices into the
 * controls, and fills the equipment list from the equipment options. On submit, Save validates the
 * inputs and optionally stores an uploaded photo. It then builds a room model plus one
 * room-equipment row per checked item and hands both to UpdateRoom. Save returns a status code: 1
 * saved, 2 update failed, 3 input rejected with a message already shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using EB_BLL;
using EldaTor;
using EB_DAL;
using EvmeTix;
using System.Data;

public partial class admin_Room_Room_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs on every request, postbacks included, before any data is loaded.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {

            // The id must be a GUID string. ViewState keeps it across postbacks, so Save can
            // rebuild the same Guid without reading the query again.
            ViewState["key"] = Request["id"].ToString();
            SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
            SOLLAZO_Room_Model model = bll.GetModel(new Guid(ViewState["key"].ToString()));

            // Each DBNull_ flag marks a column with no value; those fields show an empty string
            // instead of the model's default.
            txtr_name.Text = model.DBNull_r_name ? string.Empty : model.r_name;
            txtr_size.Text = model.DBNull_r_size ? string.Empty : model.r_size.ToString();
            txtr_maxNumber.Text = model.DBNull_r_maxNumber ? string.Empty : model.r_maxNumber.ToString();
            txtr_position.Text = model.DBNull_r_position ? string.Empty : model.r_position;
            txtr_note.Text = model.DBNull_r_note ? string.Empty : model.r_note;
            imgr_photo.ImageUrl = model.DBNull_r_photo ? string.Empty : model.r_photo;
            cbDisable.Checked = model.r_disable;
            // r_bespeak chooses which radio button is checked; Save writes it back from
            // rbZhuanyuan.Checked.
            if (model.r_bespeak)
                rbZhuanyuan.Checked = true;
            else
                rbAll.Checked = true;

            SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
            DataTable dtE = ebll.GetOption();
            StaticOper.FillDwList(dtE, cblEquipment, false);

            SOLLAZO_Room_Equipment_BLL rrbll = new SOLLAZO_Room_Equipment_BLL();
            List<string> roomEquipment = rrbll.GetRoomEquipmentKeys(model.r_id);
            // Items are matched by their string value against the keys linked to this room, so
            // only equipment already assigned to the room starts checked.
            foreach (ListItem li in cblEquipment.Items)
                li.Selected = roomEquipment.Contains(li.Value);

            // The department Guid is kept as text here. BuilderTree passes it to the department
            // BLL, and Save parses it back with new Guid.
            txtdepart.Text = model.r_did.ToString();

        }
    }
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
        return bll.BuilderTree(txtdepart.Text);
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int state = Save();
        if (state == 1)
        {
            Response.Redirect("Room.aspx", true);
        }
        else if (state == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }
    private int Save()
    {

        // Length limits are checked before PageValidate.InputText, so overlong input is rejected
        // with its current length rather than silently cut.
        if (txtr_name.Text.Length > 50) { MessageBox.Show(this.Page, "会议室名称最多只能填写50个字符！当前" + txtr_name.Text.Length + "字符"); return 3; }
        int t = 0;
        // TryParse only validates here, and t is discarded. Because TryParse accepts surrounding
        // spaces, Convert.ToInt32 on the trimmed text below is sure to succeed.
        if (!int.TryParse(txtr_size.Text, out t)) { MessageBox.Show(this.Page, "错误！面积无效的数值格式！"); return 3; }
        if (!int.TryParse(txtr_maxNumber.Text, out t)) { MessageBox.Show(this.Page, "错误！可容纳人数无效的数值格式！"); return 3; }
        if (txtr_position.Text.Length > 255) { MessageBox.Show(this.Page, "所在位置最多只能填写255个字符！当前" + txtr_position.Text.Length + "字符"); return 3; }
        if (txtr_note.Text.Length > 255) { MessageBox.Show(this.Page, "会议室介绍最多只能填写255个字符！当前" + txtr_note.Text.Length + "字符"); return 3; }

        string r_name = PageValidate.InputText(txtr_name.Text, 50);
        int r_size = Convert.ToInt32(txtr_size.Text.Trim());
        int r_maxNumber = Convert.ToInt32(txtr_maxNumber.Text.Trim());
        string r_position = PageValidate.InputText(txtr_position.Text, 255);
        string r_note = PageValidate.InputText(txtr_note.Text, 255);
        Guid r_id = new Guid(ViewState["key"].ToString());
        DateTime r_employee = DateTime.Now;
        DateTime r_cdate = DateTime.Now;
        Guid r_did = new Guid(txtdepart.Text);
        // The model is built fresh rather than loaded. r_photo is assigned only when a new file is
        // uploaded.
        SOLLAZO_Room_Model model = new SOLLAZO_Room_Model();
        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();

        model.r_id = r_id;
        model.r_did = r_did;
        model.r_name = r_name;
        model.r_size = r_size;
        model.r_maxNumber = r_maxNumber;
        model.r_position = r_position;
        model.r_note = r_note;

        model.r_bespeak = rbZhuanyuan.Checked;

        if (txtr_photo.HasFile)
        {
            string filename = Guid.NewGuid().ToString();
            // The extension is lower-cased before it is looked up in PageValidate.allowImgList.
            // Any other type stops the save with status 3.
            string extension = Path.GetExtension(txtr_photo.FileName).ToLower();
            if (!PageValidate.allowImgList.Contains(extension))
            {
                MessageBox.Show(this.Page, string.Format("请上传{0}类型的图片!", string.Join(",", PageValidate.allowImgList.ToArray())));
                return 3;
            }
            // The file is named after the room id, so a new upload with the same extension
            // overwrites the room's previous photo.
            string serverpath = string.Format("/photo/Room/{0}{1}", r_id, extension);
            txtr_photo.SaveAs(Server.MapPath(string.Format("~/{0}", serverpath)));
            // The "ud" timestamp query makes the stored URL differ after each upload, for example
            // "/photo/Room/{id}.png?ud=yyyyMMddHHmmss".
            model.r_photo = string.Format("{0}?ud={1}", serverpath, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }


        model.r_cdate = r_cdate;
        model.r_disable = cbDisable.Checked;

        SOLLAZO_Room_Equipment_BLL rrbll = new SOLLAZO_Room_Equipment_BLL();

        List<SOLLAZO_Room_Equipment_Model> list = new List<SOLLAZO_Room_Equipment_Model>();

        // Every checked item becomes a new row with a fresh rr_id, linked to this room's id. The
        // full list goes to UpdateRoom together with the room model.
        foreach (ListItem li in cblEquipment.Items)
            if (li.Selected)
            {
                SOLLAZO_Room_Equipment_Model rem = new SOLLAZO_Room_Equipment_Model();
                rem.rr_id = Guid.NewGuid();
                rem.rr_eid = new Guid(li.Value);
                rem.rr_rid = model.r_id;
                rem.rr_name = li.Text;
                rem.rr_note = string.Empty;
                rem.rr_cdate = DateTime.Now;
                rem.rr_udate = DateTime.Now;
                list.Add(rem);
            }

        // UpdateRoom's boolean result maps to status 1 for true and 2 for false.
        if (bll.UpdateRoom(model, list))
        {
            return 1;
        }
        else
        {
            return 2;
        }

    }
}
