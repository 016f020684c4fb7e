/*
 * Queries a member hospital's ECG patient records in a borderless window and launches actions on
 * them. On load, the upper grid fills with hospitals returned for the current user's hospital.
 * Clicking a hospital row stores its ID and name in fields and runs DataBind, which the query
 * button also runs. DataBind builds a query from the name filter, the date pickers and the stored
 * hospital ID, binds the returned table to the lower grid, and turns each status code into text
 * plus action link text. Clicks in the lower grid pick an action from the clicked cell's text, and
 * several actions query again afterwards.
 */
using braderex.ECGDAL;
using braderex.LogDAL;
using braderex.Model.ECG;
using Newtonsoft.Json;
using braderex.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using braderex.v1;
namespace braderex.jdxd
{
    public class jtxd1_1 : Form
    {
        /// <summary>
        /// Set only by a click in the upper grid and read by DataBind. It stays null until the
        /// first hospital is chosen, so an earlier query sends a null hospital ID.
        /// </summary>
        string HospitalID;
        /// <summary>
        /// Shown in the read-only hospital box when a hospital row is clicked.
        /// </summary>
        public string HospitalName;

        public jtxd1_1()
        {
            InitializeComponent();
        }

        private void DataBind()
        {
            try
            {
                // Clearing first means a failed request (non-zero code) or an exception leaves the
                // grid empty rather than showing the previous hospital's rows.
                dataGridView1.DataSource = null;

                // The start is the first picker's date as yyyy-MM-dd. The end is midnight of the
                // day after the second picker's date, so any time on the end day falls before it.
                // It uses the default culture-dependent ToString, which includes a time part.
                QueryEcg Query = new QueryEcg { StartTime = dateTimePicker1.Value.Date.ToString("yyyy-MM-dd"), EndTime = dateTimePicker2.Value.AddDays(1).Date.ToString(), HospitalID = HospitalID, Name = textBox1.Text.Trim() };
                // The query travels as JSON, and a result code of 0 means the table is usable.
                Result result = RequestDAL.GetResult("cgxd", "1", JsonConvert.SerializeObject(Query));
                if (result.code == 0)
                {
                    dataGridView1.DataSource = result.table;
                    // The count is taken from the grid rows right after binding, so it equals the
                    // number of returned records.
                    label4.Text = "查询结果：" + dataGridView1.Rows.Count;
                    for (int i = 0; i < result.table.Rows.Count; i++)
                    {
                        // Mono shows no column text in link cells, so each row gets it as its value.
                        dataGridView1.Rows[i].Cells["Column16"].Value = "显示";
                        // Status codes map as follows: 0 is unread with a read action, 1 is not
                        // uploaded with an upload action, 2 is upload complete, 3 is being
                        // analysed, and 4 is analysis complete with a download action. Any other
                        // value is left as it came.
                        if (dataGridView1.Rows[i].Cells["Column6"].Value.ToString().Trim() == "0")
                        {
                            dataGridView1.Rows[i].Cells["Column0"].Value = "读取数据";
                            dataGridView1.Rows[i].Cells["Column6"].Value = "未读取";
                        }
                        else if (dataGridView1.Rows[i].Cells["Column6"].Value.ToString() == "1")
                        {
                            dataGridView1.Rows[i].Cells["Column0"].Value = "上传数据";
                            dataGridView1.Rows[i].Cells["Column6"].Value = "未上传";
                        }
                        else if (dataGridView1.Rows[i].Cells["Column6"].Value.ToString() == "2")
                        {
                            dataGridView1.Rows[i].Cells["Column6"].Value = "上传完成";
                        }
                        else if (dataGridView1.Rows[i].Cells["Column6"].Value.ToString() == "3")
                        {
                            dataGridView1.Rows[i].Cells["Column6"].Value = "正在分析中";
                        }
                        else if (dataGridView1.Rows[i].Cells["Column6"].Value.ToString() == "4")
                        {
                            // Status 0, 1 and 4 get their action's link text. In other rows this
                            // cell stays empty, and the click handler ignores empty cells.
                            dataGridView1.Rows[i].Cells["Column0"].Value = "下载报告";
                            dataGridView1.Rows[i].Cells["Column6"].Value = "分析完成";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, together with the name filter and the message; no
                // dialog is shown.
                LogDAL.InsertLog.Insert_Hospital(textBox1.Text, "动态心电", "医联体子医院查询，异常信息："+ex.Message);
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Clicking the title-bar image closes the window.
            Close();
        }



        private void jtxd1_1_Load(object sender, EventArgs e)
        {
            InsertLog.Insert_Hospital("", "常规心电", "打开医联体查询");
            dataGridView1.AutoGenerateColumns = false;

            dataGridView2.AutoGenerateColumns = false;
            // Requests the hospital list using the logged-in user's hospital ID; on a non-zero
            // code the upper grid stays empty.
            Result result = RequestDAL.GetResult("system", "7", User.HospitalID);
            if (result.code == 0)
            {
                dataGridView2.DataSource = result.table;
            }

            // The default range runs from three days ago to now. Setting it runs no query, so the
            // patient grid stays empty until a hospital or the query button is clicked.
            dateTimePicker2.Value = DateTime.Now;
            dateTimePicker1.Value = DateTime.Now.AddDays(-3);
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the borderless window be dragged by its coloured title panel.
            WindowsControl.WindowsMove(this.Handle);
        }

        
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report -1 indices and are skipped. Any other cell in a row, not just
            // the select button, chooses that hospital.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Reads the hidden ID column, which is bound to the table's ID field.
                HospitalID = dataGridView2.Rows[e.RowIndex].Cells["Column23"].Value.ToString();
                HospitalName = dataGridView2.Rows[e.RowIndex].Cells["Column1"].Value.ToString();
                textBox2.Text = HospitalName;
                InsertLog.Insert_Hospital(textBox1.Text, "动态心电", "医联体子医院查询" + dateTimePicker1.Value.ToString() + "," + dateTimePicker2.Value.ToString());

                DataBind();
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                { //判断鼠标点击的位置是否超出表格的范围
                    // Cells with no value do nothing, such as the action cell of a status 2 or 3
                    // row.
                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    { //判断当前单元格是否有数据
                        // The bound table is round-tripped through JSON to get typed rows. The
                        // grid may be sorted, so the clicked row is looked up by its table row.
                        string strDataSource = JsonConvert.SerializeObject(dataGridView1.DataSource); //先序列化获得的数据表
                        List<EcgPatientModel> list_DataSource = JsonConvert.DeserializeObject<List<EcgPatientModel>>(strDataSource); //反序列化，先转换成集合
                        // For example, if sorting shows table row 3 at grid row 0, clicking grid
                        // row 0 finds its DataRow at table index 3 and takes list_DataSource[3].
                        EcgPatientModel model = list_DataSource[((DataTable)dataGridView1.DataSource).Rows.IndexOf(((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row)]; //获得点击的这行数据

                        // The text picks the action: button columns give their column text, link
                        // cells give the text DataBind wrote, and any other text matches no case.
                        string name = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                        switch (name)
                        {
                            case "读取数据":
                                // The record key is PID and BH joined by an underscore. After the
                                // read dialog closes, the grid is queried again so the row's
                                // status is refreshed.
                                new ReciveData(model.PID + "_" + model.BH, model.Name).ShowDialog();
                                DataBind();
                                break;
                            case "上传数据":
                                new ECG.UploadFile(model.PID, model.BH, model.Name).ShowDialog();
                                break;
                            case "显示":
                                new QRCode.EcgPatientQR(model.Name, model.PID, model.RegName).ShowDialog();
                                break;
                            case "删除":
                                InsertLog.Insert_Hospital(model.Name, "常规心电", "开始删除");
                                // The patient is deleted by PID as soon as the button is clicked;
                                // the list is refreshed only when the request succeeds.
                                Result result = RequestDAL.GetResult("ecg", "5", model.PID);
                                if (result.code == 0)
                                {
                                    InsertLog.Insert_Hospital(model.Name, "常规心电", "删除成功");
                                    MessageBox.Show("删除病人成功!");
                                    DataBind();
                                }
                                else
                                {
                                    MessageBox.Show("删除失败!");
                                }
                                break;
                            case "打包数据":
                                MessageBox.Show("开始导出数据，点击确定后，请您稍等15秒左右，数据导出成功，将提示您！");
                                // The export runs only after the message box is dismissed.
                                new EcgFileDal().OutData(model.Name, model.PID + "_" + model.BH);
                                break;
                            case "查看报告":
                                if (model.Status == "分析完成")
                                {
                                    // The window is hidden while the report call runs and shown
                                    // again after it returns.
                                    this.Hide();
                                    new EcgFileDal().GetJtxdReportInfo(model.PID, model.BH, model.Name);
                                    this.Show();
                                }
                                else
                                {
                                    MessageBox.Show("正在分析中，请您稍等");
                                }
                                break;
                            case "下载报告":
                                if(model.Status=="分析完成")
                                {
                                    this.Hide();
                                    new EcgFileDal().DownloadJtxdReport(model.PID,model.BH,model.Name);
                                    this.Show();
                                }
                                else
                                {
                                    MessageBox.Show("正在分析中，请您稍等");
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the window again in case a report call threw while it was hidden.
                this.Show();
                MessageBox.Show(ex.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DataBind();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both grids and the query panel. The column Name values set here are the keys the
        /// handlers index cells by, such as Column0, Column6, Column16, Column23 and Column1.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(jtxd1_1));
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column27 = new DataGridViewButtonColumn();
            this.Column28 = new DataGridViewButtonColumn();
            this.Column18 = new DataGridViewTextBoxColumn();
            this.Column16 = new DataGridViewLinkColumn();
            this.Column20 = new DataGridViewTextBoxColumn();
            this.Column21 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.PatientsID = new DataGridViewTextBoxColumn();
            this.label21 = new Label();
            this.panel4 = new Panel();
            this.dataGridView2 = new DataGridView();
            this.Column26 = new DataGridViewButtonColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.Column17 = new DataGridViewTextBoxColumn();
            this.Column22 = new DataGridViewTextBoxColumn();
            this.Column23 = new DataGridViewTextBoxColumn();
            this.Column25 = new DataGridViewTextBoxColumn();
            this.Column24 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.label20 = new Label();
            this.Column0 = new DataGridViewLinkColumn();
            this.panel2 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.label19 = new Label();
            this.pictureBox3 = new PictureBox();
            this.panel3 = new Panel();
            this.label5 = new Label();
            this.textBox2 = new TextBox();
            this.label4 = new Label();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label2 = new Label();
            this.dateTimePicker2 = new DateTimePicker();
            this.label3 = new Label();
            this.button1 = new Button();
            this.dataGridView1 = new DataGridView();
            this.Column9 = new DataGridViewButtonColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "StartTime";
            dataGridViewCellStyle1.Format = "yyyy-MM-dd HH:mm";
            dataGridViewCellStyle1.NullValue = null;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column7.HeaderText = "开始时间";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 120;
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "status";
            this.Column18.HeaderText = "报告状态";
            this.Column18.Name = "Column18";
            this.Column18.Visible = false;
            this.Column18.Width = 80;
            // 
            // Column27
            // 
            this.Column27.HeaderText = "打包";
            this.Column27.Name = "Column27";
            this.Column27.Text = "打包数据";
            this.Column27.UseColumnTextForButtonValue = true;
            this.Column27.Width = 76;
            // 
            // Column28
            // 
            this.Column28.HeaderText = "删除";
            this.Column28.Name = "Column28";
            this.Column28.Text = "删除";
            this.Column28.UseColumnTextForButtonValue = true;
            this.Column28.Width = 60;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "电子报告";
            this.Column16.Name = "Column16";
            this.Column16.Resizable = DataGridViewTriState.True;
            this.Column16.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column16.Width = 80;
            // 
            // Column20
            // 
            this.Column20.DataPropertyName = "PID";
            this.Column20.HeaderText = "ID";
            this.Column20.Name = "Column20";
            this.Column20.Visible = false;
            this.Column20.Width = 47;
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "BH";
            this.Column21.HeaderText = "bh";
            this.Column21.Name = "Column21";
            this.Column21.Visible = false;
            this.Column21.Width = 47;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "RoomName";
            this.Column11.HeaderText = "科室";
            this.Column11.Name = "Column11";
            this.Column11.Visible = false;
            this.Column11.Width = 63;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "RegName";
            this.Column13.HeaderText = "医院名称";
            this.Column13.Name = "Column13";
            this.Column13.Width = 150;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "UploadTime";
            this.Column12.HeaderText = "上传时间";
            this.Column12.Name = "Column12";
            this.Column12.Width = 120;
            // 
            // Column14
            // 
            this.Column14.DataPropertyName = "Other";
            this.Column14.HeaderText = "其他";
            this.Column14.Name = "Column14";
            this.Column14.Width = 120;
            // 
            // PatientsID
            // 
            this.PatientsID.DataPropertyName = "PatientsID";
            this.PatientsID.HeaderText = "PatientsID";
            this.PatientsID.Name = "PatientsID";
            this.PatientsID.Visible = false;
            this.PatientsID.Width = 111;
            // 
            // label21
            // 
            this.label21.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label21.ForeColor = Color.FromArgb(40, 147, 201);
            this.label21.Location = new Point(93, 32);
            this.label21.Name = "label21";
            this.label21.Size = new Size(100, 25);
            this.label21.TabIndex = 119;
            this.label21.Text = "医院信息";
            this.label21.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView2);
            this.panel4.Location = new Point(2, 49);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1020, 194);
            this.panel4.TabIndex = 118;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            this.dataGridView2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView2.BackgroundColor = Color.White;
            this.dataGridView2.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.Silver;
            dataGridViewCellStyle2.Font = new Font("宋体", 12F);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = Color.Transparent;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.Column26,
            this.Column1,
            this.Column15,
            this.Column17,
            this.Column22,
            this.Column23,
            this.Column25,
            this.Column24});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("宋体", 12F);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView2.EnableHeadersVisualStyles = false;
            this.dataGridView2.GridColor = SystemColors.ActiveCaptionText;
            this.dataGridView2.Location = new Point(11, 11);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("宋体", 12F);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView2.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView2.Size = new Size(996, 172);
            this.dataGridView2.TabIndex = 55;
            this.dataGridView2.CellClick += new DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // Column26
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.Firebrick;
            dataGridViewCellStyle6.ForeColor = Color.White;
            this.Column26.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column26.FlatStyle = FlatStyle.Flat;
            this.Column26.HeaderText = "操作";
            this.Column26.Name = "Column26";
            this.Column26.Text = "选择";
            this.Column26.ToolTipText = "选择";
            this.Column26.UseColumnTextForButtonValue = true;
            this.Column26.Width = 80;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Name";
            this.Column1.HeaderText = "医院名称";
            this.Column1.Name = "Column1";
            this.Column1.Width = 250;
            // 
            // Column15
            // 
            this.Column15.DataPropertyName = "Sheng";
            this.Column15.FillWeight = 150F;
            this.Column15.HeaderText = "省";
            this.Column15.Name = "Column15";
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "Shi";
            this.Column17.FillWeight = 150F;
            this.Column17.HeaderText = "市";
            this.Column17.Name = "Column17";
            // 
            // Column22
            // 
            this.Column22.DataPropertyName = "Xian";
            this.Column22.FillWeight = 150F;
            this.Column22.HeaderText = "县";
            this.Column22.Name = "Column22";
            // 
            // Column23
            // 
            this.Column23.DataPropertyName = "ID";
            this.Column23.HeaderText = "ID";
            this.Column23.Name = "Column23";
            this.Column23.Visible = false;
            // 
            // Column25
            // 
            this.Column25.DataPropertyName = "CreateDate";
            this.Column25.HeaderText = "创建时间";
            this.Column25.Name = "Column25";
            this.Column25.Width = 150;
            // 
            // Column24
            // 
            this.Column24.DataPropertyName = "Flag";
            this.Column24.FillWeight = 50F;
            this.Column24.HeaderText = "使用状态";
            this.Column24.Name = "Column24";
            this.Column24.Width = 180;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "DoctorName";
            this.Column8.HeaderText = "医生";
            this.Column8.Name = "Column8";
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 60;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = Color.FromArgb(40, 147, 201);
            this.label20.Location = new Point(93, 265);
            this.label20.Name = "label20";
            this.label20.Size = new Size(88, 26);
            this.label20.TabIndex = 117;
            this.label20.Text = "病人信息";
            this.label20.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Column0
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column0.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column0.HeaderText = "操作";
            this.Column0.Name = "Column0";
            this.Column0.Resizable = DataGridViewTriState.True;
            this.Column0.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column0.Width = 70;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(40, 147, 201);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1024, 30);
            this.panel2.TabIndex = 115;
            this.panel2.MouseDown += new MouseEventHandler(this.panel2_MouseDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(1003, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(20, 20);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("微软雅黑", 12F);
            this.label19.ForeColor = Color.White;
            this.label19.Location = new Point(46, 5);
            this.label19.Name = "label19";
            this.label19.Size = new Size(154, 21);
            this.label19.TabIndex = 52;
            this.label19.Text = "医联体心电报告查询";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.White;
            this.pictureBox3.Image = ((Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new Point(18, 2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(25, 25);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.textBox2);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.dateTimePicker1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.dateTimePicker2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Location = new Point(2, 281);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1020, 433);
            this.panel3.TabIndex = 116;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 10F);
            this.label5.Location = new Point(205, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(42, 14);
            this.label5.TabIndex = 75;
            this.label5.Text = "医院:";
            // 
            // textBox2
            // 
            this.textBox2.Font = new Font("宋体", 10F);
            this.textBox2.Location = new Point(250, 15);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(220, 23);
            this.textBox2.TabIndex = 76;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 10F);
            this.label4.ForeColor = Color.Blue;
            this.label4.Location = new Point(8, 412);
            this.label4.Name = "label4";
            this.label4.Size = new Size(77, 14);
            this.label4.TabIndex = 74;
            this.label4.Text = "查询结果：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10F);
            this.label1.Location = new Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 14);
            this.label1.TabIndex = 66;
            this.label1.Text = "姓名:";
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("宋体", 10F);
            this.textBox1.Location = new Point(55, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(120, 23);
            this.textBox1.TabIndex = 67;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Font = new Font("宋体", 10F);
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new Point(566, 15);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(120, 23);
            this.dateTimePicker1.TabIndex = 68;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10F);
            this.label2.Location = new Point(501, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 14);
            this.label2.TabIndex = 69;
            this.label2.Text = "开始时间";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker2.Font = new Font("宋体", 10F);
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new Point(758, 15);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new Size(120, 23);
            this.dateTimePicker2.TabIndex = 70;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10F);
            this.label3.Location = new Point(693, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(63, 14);
            this.label3.TabIndex = 71;
            this.label3.Text = "结束时间";
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button1.BackColor = Color.Firebrick;
            this.button1.FlatAppearance.BorderColor = Color.White;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("宋体", 10F);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(887, 10);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 30);
            this.button1.TabIndex = 72;
            this.button1.Text = "查询";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.Silver;
            dataGridViewCellStyle8.Font = new Font("宋体", 12F);
            dataGridViewCellStyle8.ForeColor = Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle8.SelectionForeColor = Color.Transparent;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column9,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column0,
            this.Column7,
            this.Column8,
            this.Column18,
            this.Column16,
            this.Column20,
            this.Column21,
            this.Column11,
            this.Column13,
            this.Column12,
            this.Column14,
            this.PatientsID,
            this.Column27,
            this.Column28});
            // Mono's DataGridViewLinkColumn setters need the column in a grid first.
            this.Column0.ActiveLinkColor = Color.Blue;
            this.Column0.VisitedLinkColor = Color.Blue;
            this.Column16.Text = "显示";
            this.Column16.UseColumnTextForLinkValue = true;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.Font = new Font("宋体", 12F);
            dataGridViewCellStyle9.ForeColor = Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = SystemColors.ActiveCaptionText;
            this.dataGridView1.Location = new Point(11, 48);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = SystemColors.Control;
            dataGridViewCellStyle10.Font = new Font("宋体", 12F);
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new Size(996, 356);
            this.dataGridView1.TabIndex = 54;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // Column9
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = Color.Firebrick;
            dataGridViewCellStyle12.ForeColor = Color.White;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column9.FlatStyle = FlatStyle.Flat;
            this.Column9.HeaderText = "查看";
            this.Column9.Name = "Column9";
            this.Column9.Resizable = DataGridViewTriState.True;
            this.Column9.Text = "查看报告";
            this.Column9.UseColumnTextForButtonValue = true;
            this.Column9.Width = 76;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Name";
            this.Column2.HeaderText = "姓名";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 70;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Sex";
            this.Column3.HeaderText = "性别";
            this.Column3.Name = "Column3";
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 50;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Age";
            this.Column4.HeaderText = "年龄";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 50;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Tel";
            this.Column5.HeaderText = "电话";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 90;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "Status";
            this.Column6.HeaderText = "状态";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 70;
            // 
            // jtxd1_1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.ClientSize = new Size(1024, 720);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "jtxd1_1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "jtxd1_1";
            this.Load += new EventHandler(this.jtxd1_1_Load);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewButtonColumn Column27;
        private DataGridViewButtonColumn Column28;
        private DataGridViewLinkColumn Column16;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn PatientsID;
        private Label label21;
        private Panel panel4;
        private DataGridView dataGridView2;
        private DataGridViewButtonColumn Column26;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column25;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column8;
        private Label label20;
        private DataGridViewLinkColumn Column0;
        private Panel panel2;
        private PictureBox pictureBox2;
        private Label label19;
        private PictureBox pictureBox3;
        private Panel panel3;
        private Label label5;
        private TextBox textBox2;
        private Label label4;
        private Label label1;
        private TextBox textBox1;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private DateTimePicker dateTimePicker2;
        private Label label3;
        private Button button1;
        private DataGridView dataGridView1;
        private DataGridViewButtonColumn Column9;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
    }
}
