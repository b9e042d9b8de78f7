namespace RevisaKardex
{
    partial class FormRevisaKardex
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRevisaKardex));
            this.buttonCambiarTodas = new System.Windows.Forms.Button();
            this.dataGridViewErrores = new System.Windows.Forms.DataGridView();
            this.clave_habitat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.examen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oportunidad_actual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oportunidad_correcta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arreglar = new RevisaKardex.DataGridViewDisableButtonColumn();
            this.observaciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clave_materia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pendiente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clave_ciclo_escolar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cve_periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clave_tipo_examen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDisableButtonColumn1 = new RevisaKardex.DataGridViewDisableButtonColumn();
            this.labelTitulo = new System.Windows.Forms.Label();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.timerInicia = new System.Windows.Forms.Timer(this.components);
            this.timerAutocerrado = new System.Windows.Forms.Timer(this.components);
            this.labelTodoBien = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErrores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCambiarTodas
            // 
            this.buttonCambiarTodas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.buttonCambiarTodas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCambiarTodas.ForeColor = System.Drawing.Color.OrangeRed;
            this.buttonCambiarTodas.Location = new System.Drawing.Point(704, 77);
            this.buttonCambiarTodas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCambiarTodas.Name = "buttonCambiarTodas";
            this.buttonCambiarTodas.Size = new System.Drawing.Size(78, 40);
            this.buttonCambiarTodas.TabIndex = 1;
            this.buttonCambiarTodas.TabStop = false;
            this.buttonCambiarTodas.Text = "CORREGUIR TODOS";
            this.buttonCambiarTodas.UseVisualStyleBackColor = false;
            this.buttonCambiarTodas.Visible = false;
            this.buttonCambiarTodas.Click += new System.EventHandler(this.buttonCambiarTodas_Click);
            this.buttonCambiarTodas.Enter += new System.EventHandler(this.buttonCambiarTodas_Enter);
            // 
            // dataGridViewErrores
            // 
            this.dataGridViewErrores.AllowUserToAddRows = false;
            this.dataGridViewErrores.AllowUserToDeleteRows = false;
            this.dataGridViewErrores.AllowUserToResizeColumns = false;
            this.dataGridViewErrores.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(218)))), ((int)(((byte)(235)))));
            this.dataGridViewErrores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewErrores.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewErrores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewErrores.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clave_habitat,
            this.nombre,
            this.periodo,
            this.examen,
            this.oportunidad_actual,
            this.oportunidad_correcta,
            this.arreglar,
            this.observaciones,
            this.id,
            this.clave_materia,
            this.pendiente,
            this.clave_ciclo_escolar,
            this.cve_periodo,
            this.clave_tipo_examen,
            this.mes});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewErrores.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewErrores.Location = new System.Drawing.Point(12, 68);
            this.dataGridViewErrores.MultiSelect = false;
            this.dataGridViewErrores.Name = "dataGridViewErrores";
            this.dataGridViewErrores.ReadOnly = true;
            this.dataGridViewErrores.RowHeadersVisible = false;
            this.dataGridViewErrores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewErrores.ShowCellErrors = false;
            this.dataGridViewErrores.ShowCellToolTips = false;
            this.dataGridViewErrores.ShowEditingIcon = false;
            this.dataGridViewErrores.ShowRowErrors = false;
            this.dataGridViewErrores.Size = new System.Drawing.Size(1195, 500);
            this.dataGridViewErrores.TabIndex = 8;
            this.dataGridViewErrores.TabStop = false;
            this.dataGridViewErrores.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewErrores_CellContentClick);
            // 
            // clave_habitat
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.clave_habitat.DefaultCellStyle = dataGridViewCellStyle3;
            this.clave_habitat.HeaderText = "Clave Materia";
            this.clave_habitat.Name = "clave_habitat";
            this.clave_habitat.ReadOnly = true;
            this.clave_habitat.Width = 80;
            // 
            // nombre
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nombre.DefaultCellStyle = dataGridViewCellStyle4;
            this.nombre.HeaderText = "Materia";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            this.nombre.Width = 250;
            // 
            // periodo
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.periodo.DefaultCellStyle = dataGridViewCellStyle5;
            this.periodo.HeaderText = "Periodo";
            this.periodo.Name = "periodo";
            this.periodo.ReadOnly = true;
            // 
            // examen
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.examen.DefaultCellStyle = dataGridViewCellStyle6;
            this.examen.HeaderText = "Examen";
            this.examen.Name = "examen";
            this.examen.ReadOnly = true;
            this.examen.Width = 80;
            // 
            // oportunidad_actual
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.oportunidad_actual.DefaultCellStyle = dataGridViewCellStyle7;
            this.oportunidad_actual.HeaderText = "Número de Oportunidad Actual";
            this.oportunidad_actual.Name = "oportunidad_actual";
            this.oportunidad_actual.ReadOnly = true;
            this.oportunidad_actual.Width = 90;
            // 
            // oportunidad_correcta
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 8.25F);
            this.oportunidad_correcta.DefaultCellStyle = dataGridViewCellStyle8;
            this.oportunidad_correcta.HeaderText = "Número de Oportunidad Correcta";
            this.oportunidad_correcta.Name = "oportunidad_correcta";
            this.oportunidad_correcta.ReadOnly = true;
            this.oportunidad_correcta.Width = 90;
            // 
            // arreglar
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 8.25F);
            this.arreglar.DefaultCellStyle = dataGridViewCellStyle9;
            this.arreglar.HeaderText = "";
            this.arreglar.Name = "arreglar";
            this.arreglar.ReadOnly = true;
            this.arreglar.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.arreglar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.arreglar.Width = 80;
            // 
            // observaciones
            // 
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.observaciones.DefaultCellStyle = dataGridViewCellStyle10;
            this.observaciones.HeaderText = "Observaciones Adicionales";
            this.observaciones.Name = "observaciones";
            this.observaciones.ReadOnly = true;
            this.observaciones.Width = 400;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // clave_materia
            // 
            this.clave_materia.HeaderText = "clave_materia";
            this.clave_materia.Name = "clave_materia";
            this.clave_materia.ReadOnly = true;
            this.clave_materia.Visible = false;
            // 
            // pendiente
            // 
            this.pendiente.HeaderText = "pendiente";
            this.pendiente.Name = "pendiente";
            this.pendiente.ReadOnly = true;
            this.pendiente.Visible = false;
            // 
            // clave_ciclo_escolar
            // 
            this.clave_ciclo_escolar.HeaderText = "clave_ciclo_escolar";
            this.clave_ciclo_escolar.Name = "clave_ciclo_escolar";
            this.clave_ciclo_escolar.ReadOnly = true;
            this.clave_ciclo_escolar.Visible = false;
            // 
            // cve_periodo
            // 
            this.cve_periodo.HeaderText = "cve_periodo";
            this.cve_periodo.Name = "cve_periodo";
            this.cve_periodo.ReadOnly = true;
            this.cve_periodo.Visible = false;
            // 
            // clave_tipo_examen
            // 
            this.clave_tipo_examen.HeaderText = "clave_tipo_examen";
            this.clave_tipo_examen.Name = "clave_tipo_examen";
            this.clave_tipo_examen.ReadOnly = true;
            this.clave_tipo_examen.Visible = false;
            // 
            // mes
            // 
            this.mes.HeaderText = "mes";
            this.mes.Name = "mes";
            this.mes.ReadOnly = true;
            this.mes.Visible = false;
            // 
            // dataGridViewDisableButtonColumn1
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 8.25F);
            this.dataGridViewDisableButtonColumn1.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewDisableButtonColumn1.HeaderText = "";
            this.dataGridViewDisableButtonColumn1.Name = "dataGridViewDisableButtonColumn1";
            this.dataGridViewDisableButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDisableButtonColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewDisableButtonColumn1.Width = 80;
            // 
            // labelTitulo
            // 
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo.Location = new System.Drawing.Point(449, 20);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(332, 32);
            this.labelTitulo.TabIndex = 9;
            this.labelTitulo.Text = "REVISIÓN DEL KARDEX";
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::RevisaKardex.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(467, 243);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(280, 160);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 10;
            this.pictureBoxEspera.TabStop = false;
            // 
            // timerInicia
            // 
            this.timerInicia.Interval = 20;
            this.timerInicia.Tick += new System.EventHandler(this.timerInicia_Tick);
            // 
            // timerAutocerrado
            // 
            this.timerAutocerrado.Interval = 700;
            this.timerAutocerrado.Tick += new System.EventHandler(this.timerAutocerrado_Tick);
            // 
            // labelTodoBien
            // 
            this.labelTodoBien.AutoSize = true;
            this.labelTodoBien.BackColor = System.Drawing.Color.White;
            this.labelTodoBien.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTodoBien.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.labelTodoBien.Location = new System.Drawing.Point(442, 305);
            this.labelTodoBien.Name = "labelTodoBien";
            this.labelTodoBien.Size = new System.Drawing.Size(337, 37);
            this.labelTodoBien.TabIndex = 11;
            this.labelTodoBien.Text = "KARDEX CORRECTO";
            this.labelTodoBien.Visible = false;
            // 
            // FormRevisaKardex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(1224, 584);
            this.Controls.Add(this.labelTodoBien);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.labelTitulo);
            this.Controls.Add(this.buttonCambiarTodas);
            this.Controls.Add(this.dataGridViewErrores);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "FormRevisaKardex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRevisaKardex_FormClosing);
            this.Load += new System.EventHandler(this.FormRevisaKardex_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErrores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCambiarTodas;
        private System.Windows.Forms.DataGridView dataGridViewErrores;
        private DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn1;
        private System.Windows.Forms.Label labelTitulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave_habitat;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodo;
        private System.Windows.Forms.DataGridViewTextBoxColumn examen;
        private System.Windows.Forms.DataGridViewTextBoxColumn oportunidad_actual;
        private System.Windows.Forms.DataGridViewTextBoxColumn oportunidad_correcta;
        private DataGridViewDisableButtonColumn arreglar;
        private System.Windows.Forms.DataGridViewTextBoxColumn observaciones;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave_materia;
        private System.Windows.Forms.DataGridViewTextBoxColumn pendiente;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave_ciclo_escolar;
        private System.Windows.Forms.DataGridViewTextBoxColumn cve_periodo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave_tipo_examen;
        private System.Windows.Forms.DataGridViewTextBoxColumn mes;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private System.Windows.Forms.Timer timerInicia;
        private System.Windows.Forms.Timer timerAutocerrado;
        private System.Windows.Forms.Label labelTodoBien;
    }
}
