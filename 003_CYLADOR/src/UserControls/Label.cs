/*
 * Two label types whose Font and ForeColor always come from the shared statistics styles in
 * Settings, not from the label instance. This keeps every such label looking the same.
 */
using System.Windows.Forms;
using System.ComponentModel;
using CYLADOR.SpirolaSettings;
using System.Drawing;
using CYLADOR.Styles;

namespace CYLADOR.UserControls {
  public class DataGridViewStatisticsTitleLabel : Label{
    public DataGridViewStatisticsTitleLabel() : base(){
    }

    [ReadOnly(true)]
    public override Font Font{
      // Only the getter is overridden. A value assigned to Font reaches the base setter but is
      // never returned by this property, and ReadOnly(true) blocks editing in the property grid.
      get{return Settings.ControlStyles.DataGridViewStatitsticsLabelsStyle.Font;}
    }

    [ReadOnly(true)]
    public override Color ForeColor{
      get{return Settings.ControlStyles.DataGridViewStatitsticsLabelsStyle.ForegroundColor;}
    }
  }

  public class DataGridViewStatisticsValueLabel : Label{
    public DataGridViewStatisticsValueLabel() : base(){
    }

    [ReadOnly(true)]
    public override Font Font{
      // Works like the title label, except that it reads the value style.
      get{return Settings.ControlStyles.DataGridViewStatitsticsValueStyle.Font;}
    }

    [ReadOnly(true)]
    public override Color ForeColor{
      get{return Settings.ControlStyles.DataGridViewStatitsticsValueStyle.ForegroundColor;}
    }
  }
}
