/*
 * Drives a fingerprint reader through fpengine. Load opens and links the device. Each button
 * starts an enrolment or a capture and turns on the 200 ms timer. Every tick polls the engine's
 * work and result messages and updates the label. Enrolment fills fpdata, and a capture fills
 * tpdata and is scored against fpdata.
 */
using System;
using System.Windows.Forms;

namespace vbdemo
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            Load += Form1_Load;
            // The native calls take a reference to element 0 and write templates into the memory
            // behind it, so each buffer must exist and be large enough. That is 257 bytes for a
            // captured template and 513 for an enrolled one.
            tpdata = new byte[257];
            fpdata = new byte[513];
            // Only element 0 of each size array is used, as the slot where the engine writes the
            // template length.
            tpsize = new int[2];
            fpsize = new int[2];
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Both calls count 1 as success, and linking is tried only once the device opens.
            if (fpengine.OpenDevice(0, 0, 0) == 1)
            {
                if (fpengine.LinkDevice(0) == 1)
                {
                    Label1.Text = "Ready";
                }
                else
                {
                    Label1.Text = "Link Fingerpirnt Reader Fail";
                }
            }
            else
            {
                Label1.Text = "Open Fingerpirnt Reader Fail";
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            fpengine.EnrollTemplate();
            Timer1.Enabled = true;
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            fpengine.CaptureTemplate();
            Timer1.Enabled = true;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            int workmsg;
            int retmsg;
            int hdc;

            // Both messages are read on every tick, but retmsg only matters in the FPM_GENCHAR and
            // FPM_ENRFPT cases, where 1 means success.
            workmsg = fpengine.GetWorkMsg();
            retmsg = fpengine.GetRetMsg();

            switch (workmsg)
            {
                case fpengine.FPM_DEVICE:
                    Label1.Text = "Not Ready";
                    break;

                case fpengine.FPM_PLACE:
                    Label1.Text = "Please Place Finger";
                    break;

                case fpengine.FPM_LIFT:
                    Label1.Text = "Please Lift Finger";
                    break;

                case fpengine.FPM_GENCHAR:
                    // This is one of only two places polling stops, so prompts and image draws
                    // continue until a capture or enrolment result arrives.
                    Timer1.Enabled = false;
                    if (retmsg == 1)
                    {
                        Label1.Text = "Capture Fingerprint Template Succeed";
                        fpengine.GetTemplateByCap(ref tpdata[0], ref tpsize[0]);

                        // The fresh capture is scored against the enrolled template, with 512
                        // passed as that template's size. Only a score above 30 counts, so 31
                        // matches and 30 fails.
                        if (fpengine.MatchTemplateOne(ref tpdata[0], ref fpdata[0], 512) > 30)
                        {
                            Label1.Text = "Match Succeed";
                        }
                        else
                        {
                            Label1.Text = "Match Fail";
                        }
                    }
                    else
                    {
                        Label1.Text = "Capture Fingerprint Template Fail";
                    }
                    break;

                case fpengine.FPM_ENRFPT:
                    Timer1.Enabled = false;
                    if (retmsg == 1)
                    {
                        Label1.Text = "Enrol Fingerprint Template Succeed";
                        // Each successful enrolment overwrites fpdata, so later matches use the
                        // newest template.
                        fpengine.GetTemplateByEnl(ref fpdata[0], ref fpsize[0]);
                    }
                    else
                    {
                        Label1.Text = "Enrol Fingerprint Template Fail";
                    }
                    break;

                case fpengine.FPM_NEWIMAGE:
                    // Draws the image at client offset (10, 80), below the status label, then
                    // releases the window's device context.
                    hdc = fpengine.GetDC(Handle.ToInt32());
                    fpengine.DrawImage(hdc, 10, 80);
                    fpengine.ReleaseDC(Handle.ToInt32(), hdc);
                    break;

                // The timer stays on after a timeout. Codes with no case here, such as FPM_CAPTURE
                // and FPM_IMGVAL, leave the label unchanged.
                case fpengine.FPM_TIMEOUT:
                    Label1.Text = "Time Out";
                    break;
            }
        }
    }
}
