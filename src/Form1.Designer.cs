using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace vbdemo
{
    [DesignerGenerated()]
    public partial class Form1 : System.Windows.Forms.Form
    {
        // Form 重写 Dispose，以清理组件列表。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // 必需的设计器变量。
        private System.ComponentModel.IContainer components;
        
        // 注意:  以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器修改它。
        // 不要使用代码编辑器修改它。
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Button1 = new Button();
            Button2 = new Button();
            Label1 = new Label();
            Timer1 = new Timer(components);
            SuspendLayout();
            // 
            // Button1
            // 
            Button1.Location = new System.Drawing.Point(12, 509);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(75, 25);
            Button1.TabIndex = 0;
            Button1.Text = "Enroll";
            Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            Button2.Location = new System.Drawing.Point(93, 509);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(75, 25);
            Button2.TabIndex = 1;
            Button2.Text = "Match";
            Button2.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new Font("Tahoma", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label1.Location = new System.Drawing.Point(14, 11);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(30, 25);
            Label1.TabIndex = 2;
            Label1.Text = "...";
            // 
            // Timer1
            // 
            Timer1.Interval = 200;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(422, 547);
            Controls.Add(Label1);
            Controls.Add(Button2);
            Controls.Add(Button1);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "Form1";
            Text = "VB.NET Demo";
            ResumeLayout(false);
            PerformLayout();
        }

        private byte[] tpdata;
        private byte[] fpdata;
        private int[] tpsize;
        private int[] fpsize;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = Button1_Click;
                if (_Button1 != null)
                {
                    _Button1.Click -= value1;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += value1;
                }
            }
        }

        [AccessedThroughProperty("Button2")]
        private Button _Button2;

        internal virtual Button Button2
        {
            get
            {
                return _Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = Button2_Click;
                if (_Button2 != null)
                {
                    _Button2.Click -= value1;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += value1;
                }
            }
        }

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        [AccessedThroughProperty("Timer1")]
        private Timer _Timer1;

        internal virtual Timer Timer1
        {
            get
            {
                return _Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = Timer1_Tick;
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= value1;
                }

                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += value1;
                }
            }
        }
    }
}
