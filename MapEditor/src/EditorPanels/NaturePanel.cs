/*
 * Shows one of the map's environments (lighting, wind, clouds and fog) in the panel's controls and
 * writes edits back to the map. ShowEnvironment copies the stored environment into the controls
 * while m_updating is set, so the ValueChanged events it raises do nothing. When the user edits a
 * control, OnEnvironmentChange rebuilds a complete Environment from the controls. It stores that
 * environment in the map at m_currentEnvironment, passes it to the scene and re-renders. The add,
 * delete and rename handlers change the map's list and the combo box items at the same index.
 */
using MapEditor.Controls;
using FUSE.CLI;
using MapEditor.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Environment = FUSE.CLI.Environment;

namespace MapEditor.EditorPanels
{
  public class NaturePanel : UserControl, EditorPanel
  {
    /// <summary>
    /// Holds the environments; the panel reads them by index and writes whole entries back with
    /// SetEnvironment.
    /// </summary>
    private Map m_map;
    private Scene m_scene;
    private AssetLoader m_assets;
    private RenderPanel m_renderer;
    /// <summary>
    /// Index into both the map's environment list and environmentNames.Items. The two lists must
    /// stay in the same order.
    /// </summary>
    private int m_currentEnvironment;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ComboBox environmentNames;
    private ColorPicker colorFill2;
    private ColorPicker colorFill1;
    private ColorPicker colorSun;
    private Spinner intensityFill2;
    private Spinner tiltFill2;
    private Spinner zAngleFill2;
    private Spinner intensitySun;
    private Spinner tiltSun;
    private Spinner zAngleSun;
    private Spinner intensityFill1;
    private Spinner tiltFill1;
    private Spinner zAngleFill1;
    private ColorPicker colorAmbient;
    private ColorPicker colorBackground;
    private Spinner windSpeed;
    private System.Windows.Forms.Button cloudsButton;
    private Spinner windHeading;
    private System.Windows.Forms.Button addEnvironmentButton;
    private System.Windows.Forms.Button deleteEnvironmentButton;
    private Spinner cloudsSize;
    private System.Windows.Forms.CheckBox fogEnabled;
    private Spinner fogEnd;
    private Spinner fogBegin;

    /// <summary>
    /// Starts true so that ValueChanged events raised while InitializeComponent and the constructor
    /// set values do not rebuild the current environment from designer defaults and overwrite it.
    /// </summary>
    private bool m_updating = true;

    public NaturePanel(Map map, Scene scene, RenderPanel renderer, AssetLoader assets)
    {
      m_map = map;
      m_scene = scene;
      m_assets = assets;
      m_renderer = renderer;

      InitializeComponent();

      for (int c = 0; c < m_map.GetNumEnvironments(); c++)
      {
        Environment e = m_map.GetEnvironment(c);
        environmentNames.Items.Add(e.Name);
      }

      // The assignment runs right to left, so m_currentEnvironment is already 0 when setting
      // SelectedIndex raises the change handler, which shows that environment.
      environmentNames.SelectedIndex = m_currentEnvironment = 0;
      // With one environment left, Delete stays disabled, so the map keeps at least one.
      deleteEnvironmentButton.Enabled = (environmentNames.Items.Count > 1);

      ShowEnvironment();

      m_updating = false;
    }

    public void Activate()
    { 
      m_renderer.SetCursor(null);
    }

    public void Deactivate() { }

    private void SetColor(Color c, ColorPicker color, Spinner intensity)
    {
      // Light intensity travels in the colour's alpha byte. The picker always shows an opaque
      // colour. Alpha is shown over 255 at the spinner's two places, so GetColor stores it back
      // unchanged. Example: alpha 127 gives 127/255 = 0.498, shown as 0.50.
      intensity.Value = Math.Round((decimal)c.A / 255, 2);
      color.Color = Color.FromArgb(255, c.R, c.G, c.B);
    }

    /// <summary>
    /// Intensity times 255 is truncated into alpha: 0.50 gives 127 and the sun's maximum 1.00 gives
    /// 255.
    /// </summary>
    private Color GetColor(ColorPicker color, Spinner intensity)
    {
      return Color.FromArgb((int)(intensity.Value * 255), color.Color.R, color.Color.G, color.Color.B);
    }

    public void ShowEnvironment()
    {
      m_updating = true;

      Environment e = m_map.GetEnvironment(m_currentEnvironment);

      // Angles are rounded to whole degrees, then 360 is added and the result taken modulo 360,
      // which folds negative angles into the spinner's 0..360 range: -90 gives 270 and 360 gives
      // 0.
      zAngleSun.Value = (int)(Math.Round(Radians.ToDegrees(e.Lighting.Sun.Direction.ZAngle())) + 360) % 360;
      zAngleFill1.Value = (int)(Math.Round(Radians.ToDegrees(e.Lighting.Fill1.Direction.ZAngle())) + 360) % 360;
      zAngleFill2.Value = (int)(Math.Round(Radians.ToDegrees(e.Lighting.Fill2.Direction.ZAngle())) + 360) % 360;

      // Tilt is not wrapped; the tilt spinners accept -90..90.
      tiltSun.Value = (int)Math.Round(Radians.ToDegrees(e.Lighting.Sun.Direction.Tilt()));
      tiltFill1.Value = (int)Math.Round(Radians.ToDegrees(e.Lighting.Fill1.Direction.Tilt()));
      tiltFill2.Value = (int)Math.Round(Radians.ToDegrees(e.Lighting.Fill2.Direction.Tilt()));

      SetColor(e.Lighting.Sun.Color, colorSun, intensitySun);
      SetColor(e.Lighting.Fill1.Color, colorFill1, intensityFill1);
      SetColor(e.Lighting.Fill2.Color, colorFill2, intensityFill2);
      colorBackground.Color = e.Lighting.Background;
      colorAmbient.Color = e.Lighting.Ambient;

      cloudsButton.Text = e.Wind.CloudsTexture;
      cloudsSize.Value = (int)e.Wind.CloudsSize;
      // Wrapped into 0..359 the same way as the light Z angles.
      windHeading.Value = (int)(Math.Round(e.Wind.Heading.Angle()) + 360) % 360;
      windSpeed.Value = (int)e.Wind.Speed;

      fogEnabled.Checked = e.Fog.Enabled;
      fogBegin.Value = (int)e.Fog.Begin;
      fogEnd.Value = (int)e.Fog.End;

      // Switching the selection therefore also updates what the scene draws.
      m_scene.SetEnvironment(e);

      m_updating = false;
    }

    private void OnEnvironmentChange(object sender, EventArgs e)
    {
      // Skips events raised while ShowEnvironment or the constructor fill the controls.
      if (!m_updating)
      {
        // Builds the environment from scratch, so every field must be read from a control; only
        // the name is copied from the stored entry.
        Environment env = new Environment();
        env.Name = m_map.GetEnvironment(m_currentEnvironment).Name;
        Environment.LightingDesc lighting = new Environment.LightingDesc();

        Environment.DirectionalLight sun = new Environment.DirectionalLight();
        sun.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees((double)zAngleSun.Value),
                                               Radians.FromDegrees((double)tiltSun.Value));
        sun.Color = GetColor(colorSun, intensitySun);
        lighting.Sun = sun;

        Environment.DirectionalLight fill1 = new Environment.DirectionalLight();
        fill1.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees((double)zAngleFill1.Value),
                                                 Radians.FromDegrees((double)tiltFill1.Value));
        fill1.Color = GetColor(colorFill1, intensityFill1);
        lighting.Fill1 = fill1;

        Environment.DirectionalLight fill2 = new Environment.DirectionalLight();
        fill2.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees((double)zAngleFill2.Value),
                                                 Radians.FromDegrees((double)tiltFill2.Value));
        fill2.Color = GetColor(colorFill2, intensityFill2);
        lighting.Fill2 = fill2;

        lighting.Background = colorBackground.Color;
        lighting.Ambient = colorAmbient.Color;

        env.Lighting = lighting;


        Environment.WindDesc wind = new Environment.WindDesc();

        wind.CloudsTexture = cloudsButton.Text;
        wind.CloudsSize = (int)cloudsSize.Value;
        // Turns the heading in degrees into a unit vector: 0 gives (1, 0) and 90 gives about (0,
        // 1).
        wind.Heading = new Vector2(Math.Cos(Radians.FromDegrees((double)windHeading.Value)),
                                   Math.Sin(Radians.FromDegrees((double)windHeading.Value)));
        wind.Speed = (int)windSpeed.Value;

        env.Wind = wind;


        Environment.FogDesc fog = new Environment.FogDesc();

        fog.Enabled = fogEnabled.Checked;
        fog.Begin = (int)fogBegin.Value;
        fog.End = (int)fogEnd.Value;

        env.Fog = fog;


        // Replaces the entry at the current index.
        m_map.SetEnvironment(m_currentEnvironment, env);

        m_scene.SetEnvironment(env);
        m_renderer.Render();
      }
    }

    private void cloudsButton_Click(object sender, EventArgs e)
    {
      // Edits the stored environment in place instead of rebuilding it from the controls.
      Environment env = m_map.GetEnvironment(m_currentEnvironment);
      TextureLibrary dlg = new TextureLibrary(m_assets, "WC_*", env.Wind.CloudsTexture, false);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        // The button text holds the texture name, so later calls to OnEnvironmentChange copy it
        // into the rebuilt environment.
        env.Wind.CloudsTexture = cloudsButton.Text = dlg.GetTextureName();

        m_map.SetEnvironment(m_currentEnvironment, env);

        m_scene.SetEnvironment(env);
      }
      // The dialog is disposed whether it was accepted or cancelled.
      dlg.Dispose();
    }
    /// <summary>
    /// Only adapts the ColorChanged signature to the shared handler.
    /// </summary>
    private void OnColorChanged(object sender, ColorEventArgs e)
    {
      OnEnvironmentChange(sender, e);
    }

    private void addEnvironmentButton_Click(object sender, EventArgs e)
    {
      Environment env = new Environment();
      env.Name = "New Environment";

      m_map.AddEnvironment(env);

      // Items.Add returns the new item's index, which matches the map's new index because both
      // lists append. Setting SelectedIndex raises the change handler, which shows the new
      // environment.
      m_currentEnvironment = environmentNames.SelectedIndex = environmentNames.Items.Add(env.Name);
      ShowEnvironment();

      deleteEnvironmentButton.Enabled = true;
    }

    private void deleteEnvironmentButton_Click(object sender, EventArgs e)
    {
      if (environmentNames.Items.Count > 1)
      {
        // The entry is removed from the map and from the combo box at the same index, so the two
        // lists keep the same order.
        m_map.DeleteEnvironment(m_currentEnvironment);
        environmentNames.Items.RemoveAt(m_currentEnvironment);

        // Selects the previous environment, or index 0 when the first was deleted: deleting index
        // 0 of three selects the former index 1, now at 0.
        m_currentEnvironment = Math.Max(m_currentEnvironment - 1, 0);
        environmentNames.SelectedIndex = m_currentEnvironment;

        deleteEnvironmentButton.Enabled = (environmentNames.Items.Count > 1);
      }
    }

    private void environmentNames_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Mono raises this with no selection when the selected item is removed; the delete handler
      // selects the next environment itself.
      if (environmentNames.SelectedIndex < 0) return;

      m_currentEnvironment = environmentNames.SelectedIndex;

      ShowEnvironment();
    }

    private void environmentNames_TextUpdate(object sender, EventArgs e)
    {
      Environment env = m_map.GetEnvironment(m_currentEnvironment);
      // Writes the typed text into both the environment's name and the list item, so both show the
      // same name.
      environmentNames.Items[m_currentEnvironment] = (env.Name = environmentNames.Text);

      m_map.SetEnvironment(m_currentEnvironment, env);
    }

    private void fogEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // Begin and End can be edited only while fog is on. Setting Checked in ShowEnvironment also
      // raises this event, so the enabled state follows the environment being loaded.
      fogBegin.Enabled = fogEnd.Enabled = fogEnabled.Checked;
      OnEnvironmentChange(sender, e);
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
    /// Wires every spinner to OnEnvironmentChange and every colour picker to it through
    /// OnColorChanged. Intensity spinners step by 0.01 up to 1.00 for the sun and 0.50 for the
    /// fills; tilts range from -90 to 90, and Z angles and heading from 0 to 360.
    /// </summary>
    private void InitializeComponent()
    {
      this.colorBackground = new ColorPicker();
      this.colorAmbient = new ColorPicker();
      this.colorFill2 = new ColorPicker();
      this.colorFill1 = new ColorPicker();
      this.colorSun = new ColorPicker();
      this.intensityFill2 = new Spinner();
      this.tiltFill2 = new Spinner();
      this.zAngleFill2 = new Spinner();
      this.intensitySun = new Spinner();
      this.tiltSun = new Spinner();
      this.zAngleSun = new Spinner();
      this.intensityFill1 = new Spinner();
      this.tiltFill1 = new Spinner();
      this.zAngleFill1 = new Spinner();
      this.windHeading = new Spinner();
      this.windSpeed = new Spinner();
      this.cloudsSize = new Spinner();
      this.cloudsButton = new System.Windows.Forms.Button();
      this.fogEnabled = new System.Windows.Forms.CheckBox();
      this.fogEnd = new Spinner();
      this.fogBegin = new Spinner();
      this.environmentNames = new System.Windows.Forms.ComboBox();
      this.addEnvironmentButton = new System.Windows.Forms.Button();
      this.deleteEnvironmentButton = new System.Windows.Forms.Button();
      System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
      System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
      System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
      System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
      groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.intensityFill2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltFill2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleFill2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.intensitySun)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltSun)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleSun)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.intensityFill1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltFill1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleFill1)).BeginInit();
      groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.windHeading)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.windSpeed)).BeginInit();
      groupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cloudsSize)).BeginInit();
      groupBox4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fogEnd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fogBegin)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBox2
      // 
      groupBox2.Controls.Add(label2);
      groupBox2.Controls.Add(label1);
      groupBox2.Controls.Add(this.colorBackground);
      groupBox2.Controls.Add(this.colorAmbient);
      groupBox2.Controls.Add(this.colorFill2);
      groupBox2.Controls.Add(this.colorFill1);
      groupBox2.Controls.Add(this.colorSun);
      groupBox2.Controls.Add(this.intensityFill2);
      groupBox2.Controls.Add(this.tiltFill2);
      groupBox2.Controls.Add(this.zAngleFill2);
      groupBox2.Controls.Add(this.intensitySun);
      groupBox2.Controls.Add(this.tiltSun);
      groupBox2.Controls.Add(this.zAngleSun);
      groupBox2.Controls.Add(label19);
      groupBox2.Controls.Add(label18);
      groupBox2.Controls.Add(this.intensityFill1);
      groupBox2.Controls.Add(this.tiltFill1);
      groupBox2.Controls.Add(label17);
      groupBox2.Controls.Add(label16);
      groupBox2.Controls.Add(label15);
      groupBox2.Controls.Add(this.zAngleFill1);
      groupBox2.Controls.Add(label14);
      groupBox2.Controls.Add(label13);
      groupBox2.Location = new System.Drawing.Point(3, 62);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new System.Drawing.Size(274, 145);
      groupBox2.TabIndex = 4;
      groupBox2.TabStop = false;
      groupBox2.Text = "Lighting";
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new System.Drawing.Point(7, 125);
      label2.Name = "label2";
      label2.Size = new System.Drawing.Size(28, 13);
      label2.TabIndex = 24;
      label2.Text = "Sky:";
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new System.Drawing.Point(7, 103);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(48, 13);
      label1.TabIndex = 23;
      label1.Text = "Ambient:";
      // 
      // colorBackground
      // 
      this.colorBackground.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.colorBackground.Location = new System.Drawing.Point(232, 121);
      this.colorBackground.Name = "colorBackground";
      this.colorBackground.Size = new System.Drawing.Size(35, 20);
      this.colorBackground.TabIndex = 22;
      this.colorBackground.ColorChanged += new ColorEventHandler(this.OnColorChanged);
      // 
      // colorAmbient
      // 
      this.colorAmbient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.colorAmbient.Location = new System.Drawing.Point(232, 99);
      this.colorAmbient.Name = "colorAmbient";
      this.colorAmbient.Size = new System.Drawing.Size(35, 20);
      this.colorAmbient.TabIndex = 21;
      this.colorAmbient.ColorChanged += new ColorEventHandler(this.OnColorChanged);
      // 
      // colorFill2
      // 
      this.colorFill2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.colorFill2.Location = new System.Drawing.Point(232, 77);
      this.colorFill2.Name = "colorFill2";
      this.colorFill2.Size = new System.Drawing.Size(35, 20);
      this.colorFill2.TabIndex = 18;
      this.colorFill2.ColorChanged += new ColorEventHandler(this.OnColorChanged);
      // 
      // colorFill1
      // 
      this.colorFill1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.colorFill1.Location = new System.Drawing.Point(232, 55);
      this.colorFill1.Name = "colorFill1";
      this.colorFill1.Size = new System.Drawing.Size(35, 20);
      this.colorFill1.TabIndex = 13;
      this.colorFill1.ColorChanged += new ColorEventHandler(this.OnColorChanged);
      // 
      // colorSun
      // 
      this.colorSun.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.colorSun.Location = new System.Drawing.Point(232, 33);
      this.colorSun.Name = "colorSun";
      this.colorSun.Size = new System.Drawing.Size(35, 20);
      this.colorSun.TabIndex = 8;
      this.colorSun.ColorChanged += new ColorEventHandler(this.OnColorChanged);
      // 
      // intensityFill2
      // 
      this.intensityFill2.DecimalPlaces = 2;
      this.intensityFill2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.intensityFill2.Location = new System.Drawing.Point(181, 77);
      this.intensityFill2.Maximum = new decimal(new int[] { 50, 0, 0, 131072 });
      this.intensityFill2.Name = "intensityFill2";
      this.intensityFill2.Size = new System.Drawing.Size(47, 20);
      this.intensityFill2.TabIndex = 17;
      this.intensityFill2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.intensityFill2.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // tiltFill2
      // 
      this.tiltFill2.Location = new System.Drawing.Point(122, 77);
      this.tiltFill2.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
      this.tiltFill2.Minimum = new decimal(new int[] { 90, 0, 0, -2147483648 });
      this.tiltFill2.Name = "tiltFill2";
      this.tiltFill2.Size = new System.Drawing.Size(53, 20);
      this.tiltFill2.TabIndex = 16;
      this.tiltFill2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.tiltFill2.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // zAngleFill2
      // 
      this.zAngleFill2.Location = new System.Drawing.Point(63, 77);
      this.zAngleFill2.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
      this.zAngleFill2.Name = "zAngleFill2";
      this.zAngleFill2.Size = new System.Drawing.Size(53, 20);
      this.zAngleFill2.TabIndex = 15;
      this.zAngleFill2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.zAngleFill2.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // intensitySun
      // 
      this.intensitySun.DecimalPlaces = 2;
      this.intensitySun.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.intensitySun.Location = new System.Drawing.Point(181, 32);
      this.intensitySun.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.intensitySun.Name = "intensitySun";
      this.intensitySun.Size = new System.Drawing.Size(47, 20);
      this.intensitySun.TabIndex = 7;
      this.intensitySun.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.intensitySun.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // tiltSun
      // 
      this.tiltSun.Location = new System.Drawing.Point(122, 32);
      this.tiltSun.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
      this.tiltSun.Minimum = new decimal(new int[] { 90, 0, 0, -2147483648 });
      this.tiltSun.Name = "tiltSun";
      this.tiltSun.Size = new System.Drawing.Size(53, 20);
      this.tiltSun.TabIndex = 6;
      this.tiltSun.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.tiltSun.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // zAngleSun
      // 
      this.zAngleSun.Location = new System.Drawing.Point(63, 32);
      this.zAngleSun.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
      this.zAngleSun.Name = "zAngleSun";
      this.zAngleSun.Size = new System.Drawing.Size(53, 20);
      this.zAngleSun.TabIndex = 5;
      this.zAngleSun.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.zAngleSun.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label19
      // 
      label19.AutoSize = true;
      label19.Location = new System.Drawing.Point(7, 79);
      label19.Name = "label19";
      label19.Size = new System.Drawing.Size(31, 13);
      label19.TabIndex = 14;
      label19.Text = "Fill 2:";
      // 
      // label18
      // 
      label18.AutoSize = true;
      label18.Location = new System.Drawing.Point(7, 57);
      label18.Name = "label18";
      label18.Size = new System.Drawing.Size(31, 13);
      label18.TabIndex = 9;
      label18.Text = "Fill 1:";
      // 
      // intensityFill1
      // 
      this.intensityFill1.DecimalPlaces = 2;
      this.intensityFill1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.intensityFill1.Location = new System.Drawing.Point(181, 55);
      this.intensityFill1.Maximum = new decimal(new int[] { 50, 0, 0, 131072 });
      this.intensityFill1.Name = "intensityFill1";
      this.intensityFill1.Size = new System.Drawing.Size(47, 20);
      this.intensityFill1.TabIndex = 12;
      this.intensityFill1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.intensityFill1.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // tiltFill1
      // 
      this.tiltFill1.Location = new System.Drawing.Point(122, 55);
      this.tiltFill1.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
      this.tiltFill1.Minimum = new decimal(new int[] { 90, 0, 0, -2147483648 });
      this.tiltFill1.Name = "tiltFill1";
      this.tiltFill1.Size = new System.Drawing.Size(53, 20);
      this.tiltFill1.TabIndex = 11;
      this.tiltFill1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.tiltFill1.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label17
      // 
      label17.AutoSize = true;
      label17.Location = new System.Drawing.Point(181, 16);
      label17.Name = "label17";
      label17.Size = new System.Drawing.Size(46, 13);
      label17.TabIndex = 2;
      label17.Text = "Intensity";
      label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // label16
      // 
      label16.AutoSize = true;
      label16.Location = new System.Drawing.Point(234, 16);
      label16.Name = "label16";
      label16.Size = new System.Drawing.Size(31, 13);
      label16.TabIndex = 3;
      label16.Text = "Color";
      // 
      // label15
      // 
      label15.AutoSize = true;
      label15.Location = new System.Drawing.Point(138, 16);
      label15.Name = "label15";
      label15.Size = new System.Drawing.Size(21, 13);
      label15.TabIndex = 1;
      label15.Text = "Tilt";
      label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // zAngleFill1
      // 
      this.zAngleFill1.Location = new System.Drawing.Point(63, 55);
      this.zAngleFill1.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
      this.zAngleFill1.Name = "zAngleFill1";
      this.zAngleFill1.Size = new System.Drawing.Size(53, 20);
      this.zAngleFill1.TabIndex = 10;
      this.zAngleFill1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.zAngleFill1.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label14
      // 
      label14.AutoSize = true;
      label14.Location = new System.Drawing.Point(67, 16);
      label14.Name = "label14";
      label14.Size = new System.Drawing.Size(44, 13);
      label14.TabIndex = 0;
      label14.Text = "Z Angle";
      label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // label13
      // 
      label13.AutoSize = true;
      label13.Location = new System.Drawing.Point(7, 34);
      label13.Name = "label13";
      label13.Size = new System.Drawing.Size(29, 13);
      label13.TabIndex = 4;
      label13.Text = "Sun:";
      // 
      // label12
      // 
      label12.AutoSize = true;
      label12.Location = new System.Drawing.Point(9, 9);
      label12.Name = "label12";
      label12.Size = new System.Drawing.Size(69, 13);
      label12.TabIndex = 0;
      label12.Text = "Environment:";
      // 
      // groupBox1
      // 
      groupBox1.Controls.Add(label10);
      groupBox1.Controls.Add(this.windHeading);
      groupBox1.Controls.Add(label5);
      groupBox1.Controls.Add(this.windSpeed);
      groupBox1.Controls.Add(label4);
      groupBox1.Location = new System.Drawing.Point(3, 213);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new System.Drawing.Size(274, 70);
      groupBox1.TabIndex = 5;
      groupBox1.TabStop = false;
      groupBox1.Text = "Wind";
      // 
      // label10
      // 
      label10.AutoSize = true;
      label10.Location = new System.Drawing.Point(119, 45);
      label10.Name = "label10";
      label10.Size = new System.Drawing.Size(11, 13);
      label10.TabIndex = 10;
      label10.Text = "°";
      // 
      // windHeading
      // 
      this.windHeading.Location = new System.Drawing.Point(63, 43);
      this.windHeading.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
      this.windHeading.Name = "windHeading";
      this.windHeading.Size = new System.Drawing.Size(53, 20);
      this.windHeading.TabIndex = 30;
      this.windHeading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.windHeading.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label5
      // 
      label5.AutoSize = true;
      label5.Location = new System.Drawing.Point(8, 45);
      label5.Name = "label5";
      label5.Size = new System.Drawing.Size(50, 13);
      label5.TabIndex = 29;
      label5.Text = "Heading:";
      // 
      // windSpeed
      // 
      this.windSpeed.Location = new System.Drawing.Point(63, 19);
      this.windSpeed.Name = "windSpeed";
      this.windSpeed.Size = new System.Drawing.Size(53, 20);
      this.windSpeed.TabIndex = 28;
      this.windSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.windSpeed.Value = new decimal(new int[] { 30, 0, 0, 0 });
      this.windSpeed.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label4
      // 
      label4.AutoSize = true;
      label4.Location = new System.Drawing.Point(7, 21);
      label4.Name = "label4";
      label4.Size = new System.Drawing.Size(41, 13);
      label4.TabIndex = 27;
      label4.Text = "Speed:";
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Location = new System.Drawing.Point(7, 21);
      label3.Name = "label3";
      label3.Size = new System.Drawing.Size(46, 13);
      label3.TabIndex = 25;
      label3.Text = "Texture:";
      // 
      // groupBox3
      // 
      groupBox3.Controls.Add(this.cloudsSize);
      groupBox3.Controls.Add(label7);
      groupBox3.Controls.Add(this.cloudsButton);
      groupBox3.Controls.Add(label3);
      groupBox3.Location = new System.Drawing.Point(3, 289);
      groupBox3.Name = "groupBox3";
      groupBox3.Size = new System.Drawing.Size(274, 70);
      groupBox3.TabIndex = 6;
      groupBox3.TabStop = false;
      groupBox3.Text = "Clouds";
      // 
      // cloudsSize
      // 
      this.cloudsSize.Location = new System.Drawing.Point(63, 43);
      this.cloudsSize.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.cloudsSize.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.cloudsSize.Name = "cloudsSize";
      this.cloudsSize.Size = new System.Drawing.Size(53, 20);
      this.cloudsSize.TabIndex = 28;
      this.cloudsSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cloudsSize.Value = new decimal(new int[] { 500, 0, 0, 0 });
      this.cloudsSize.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label7
      // 
      label7.AutoSize = true;
      label7.Location = new System.Drawing.Point(7, 45);
      label7.Name = "label7";
      label7.Size = new System.Drawing.Size(30, 13);
      label7.TabIndex = 27;
      label7.Text = "Size:";
      // 
      // cloudsButton
      // 
      this.cloudsButton.Location = new System.Drawing.Point(63, 16);
      this.cloudsButton.Name = "cloudsButton";
      this.cloudsButton.Size = new System.Drawing.Size(204, 23);
      this.cloudsButton.TabIndex = 26;
      this.cloudsButton.UseVisualStyleBackColor = true;
      this.cloudsButton.Click += new System.EventHandler(this.cloudsButton_Click);
      // 
      // groupBox4
      // 
      groupBox4.Controls.Add(this.fogEnabled);
      groupBox4.Controls.Add(this.fogEnd);
      groupBox4.Controls.Add(label8);
      groupBox4.Controls.Add(this.fogBegin);
      groupBox4.Controls.Add(label9);
      groupBox4.Location = new System.Drawing.Point(3, 365);
      groupBox4.Name = "groupBox4";
      groupBox4.Size = new System.Drawing.Size(274, 94);
      groupBox4.TabIndex = 7;
      groupBox4.TabStop = false;
      groupBox4.Text = "Fog";
      // 
      // fogEnabled
      // 
      this.fogEnabled.AutoSize = true;
      this.fogEnabled.Location = new System.Drawing.Point(10, 19);
      this.fogEnabled.Name = "fogEnabled";
      this.fogEnabled.Size = new System.Drawing.Size(80, 17);
      this.fogEnabled.TabIndex = 31;
      this.fogEnabled.Text = "Enable Fog";
      this.fogEnabled.UseVisualStyleBackColor = true;
      this.fogEnabled.CheckedChanged += new System.EventHandler(this.fogEnabled_CheckedChanged);
      // 
      // fogEnd
      // 
      this.fogEnd.Enabled = false;
      this.fogEnd.Location = new System.Drawing.Point(63, 67);
      this.fogEnd.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
      this.fogEnd.Name = "fogEnd";
      this.fogEnd.Size = new System.Drawing.Size(53, 20);
      this.fogEnd.TabIndex = 30;
      this.fogEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.fogEnd.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label8
      // 
      label8.AutoSize = true;
      label8.Location = new System.Drawing.Point(8, 69);
      label8.Name = "label8";
      label8.Size = new System.Drawing.Size(29, 13);
      label8.TabIndex = 29;
      label8.Text = "End:";
      // 
      // fogBegin
      // 
      this.fogBegin.Enabled = false;
      this.fogBegin.Location = new System.Drawing.Point(63, 43);
      this.fogBegin.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
      this.fogBegin.Name = "fogBegin";
      this.fogBegin.Size = new System.Drawing.Size(53, 20);
      this.fogBegin.TabIndex = 28;
      this.fogBegin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.fogBegin.Value = new decimal(new int[] { 30, 0, 0, 0 });
      this.fogBegin.ValueChanged += new System.EventHandler(this.OnEnvironmentChange);
      // 
      // label9
      // 
      label9.AutoSize = true;
      label9.Location = new System.Drawing.Point(7, 45);
      label9.Name = "label9";
      label9.Size = new System.Drawing.Size(37, 13);
      label9.TabIndex = 27;
      label9.Text = "Begin:";
      // 
      // environmentNames
      // 
      this.environmentNames.FormattingEnabled = true;
      this.environmentNames.Location = new System.Drawing.Point(84, 6);
      this.environmentNames.Name = "environmentNames";
      this.environmentNames.Size = new System.Drawing.Size(186, 21);
      this.environmentNames.TabIndex = 1;
      this.environmentNames.SelectedIndexChanged += new System.EventHandler(this.environmentNames_SelectedIndexChanged);
      this.environmentNames.TextUpdate += new System.EventHandler(this.environmentNames_TextUpdate);
      // 
      // addEnvironmentButton
      // 
      this.addEnvironmentButton.Location = new System.Drawing.Point(64, 33);
      this.addEnvironmentButton.Name = "addEnvironmentButton";
      this.addEnvironmentButton.Size = new System.Drawing.Size(75, 23);
      this.addEnvironmentButton.TabIndex = 2;
      this.addEnvironmentButton.Text = "Add";
      this.addEnvironmentButton.UseVisualStyleBackColor = true;
      this.addEnvironmentButton.Click += new System.EventHandler(this.addEnvironmentButton_Click);
      // 
      // deleteEnvironmentButton
      // 
      this.deleteEnvironmentButton.Location = new System.Drawing.Point(141, 33);
      this.deleteEnvironmentButton.Name = "deleteEnvironmentButton";
      this.deleteEnvironmentButton.Size = new System.Drawing.Size(75, 23);
      this.deleteEnvironmentButton.TabIndex = 3;
      this.deleteEnvironmentButton.Text = "Delete";
      this.deleteEnvironmentButton.UseVisualStyleBackColor = true;
      this.deleteEnvironmentButton.Click += new System.EventHandler(this.deleteEnvironmentButton_Click);
      // 
      // NaturePanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(groupBox4);
      this.Controls.Add(groupBox3);
      this.Controls.Add(this.deleteEnvironmentButton);
      this.Controls.Add(this.addEnvironmentButton);
      this.Controls.Add(groupBox1);
      this.Controls.Add(this.environmentNames);
      this.Controls.Add(label12);
      this.Controls.Add(groupBox2);
      this.Name = "NaturePanel";
      this.Size = new System.Drawing.Size(280, 461);
      groupBox2.ResumeLayout(false);
      groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.intensityFill2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltFill2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleFill2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.intensitySun)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltSun)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleSun)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.intensityFill1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tiltFill1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zAngleFill1)).EndInit();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.windHeading)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.windSpeed)).EndInit();
      groupBox3.ResumeLayout(false);
      groupBox3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cloudsSize)).EndInit();
      groupBox4.ResumeLayout(false);
      groupBox4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fogEnd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fogBegin)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
