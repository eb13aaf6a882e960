using System;
using System.Windows.Forms;

namespace Computers
{
    public partial class ScheduleDeployment : Form
    {
        public ScheduleDeployment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen date and time, to the minute, as an OLE Automation date.
        /// </summary>
        public double ScheduleData
        {
            get
            {
                DateTime time = dateTimePickerTime.Value;
                return dateTimePickerDate.Value.Date.AddHours(time.Hour).AddMinutes(time.Minute).ToOADate();
            }
        }
    }
}
