/*
 * Hosts a 3D viewer that loads polygon entities from DXF files and lets the user edit them with
 * the mouse: recolour a face, add a label, copy or move an object, drag a mesh vertex, subdivide a
 * mesh, and select vertices or faces inside a drawn outline. A button puts the form into one mode
 * by storing it in m_action and subscribing the mouse handlers that mode needs. The handlers
 * switch on m_action, draw feedback as named entities in the viewport coordinate system, and call
 * Reset to unsubscribe and clear everything when the action finishes or a right click cancels it.
 * Hover highlighting saves an entity's transparency and wireframe settings in shared fields so
 * they can be put back later, and copies take those saved settings. Other buttons save or restore
 * the whole scene, and save or copy the rendered image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Geometry;

namespace PolygonsExample
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Names of the temporary overlays kept in the viewport coordinate system. Each handler
        /// finds its overlay again by passing the same name to
        /// GetEntityWithViewportCoordinateSystem, so two overlays must never share a name. The
        /// first names the outline being drawn for closed polyline selection, and the second names
        /// the three-point rubber band that previews its closing edges.
        /// </summary>
        private const string FormAction_SelectVertexByClosedPolyline = "SelectVertexByClosedPolyline";
        private const string FormAction_SelectVertexByClosedPolyline_RubberLine = "SelectVertexByClosedPolyline$$RubberLine";
        /// <summary>
        /// Names of the star of lines that previews a vertex drag, the dashed outline of the face
        /// under the cursor, and the square and cross cursors shown while copying or moving.
        /// </summary>
        private const string FormAction_MoveVetex = "Lines$$$$";
        private const string FormAction_ShowElement = "Temp#$$";
        private const string FormAction_Square_Indicator = "Square$$";
        private const string FormAction_Cross_Indicator = "Cross$$";

        /// <summary>
        /// Path of the DXF chosen in Button1_Click. It is read later by the progress-bar overload
        /// of LoadModel, which takes no path argument.
        /// </summary>
        private String m_fileName;

        /// <summary>
        /// Entities built by the most recent load. A loader fills it, and AfterLoad or the
        /// synchronous loader adds it to the control and the property grid.
        /// </summary>
        private List<IEntity> m_eList;
        /// <summary>
        /// Current mouse mode. None makes every mouse handler except MouseUp return at once.
        /// </summary>
        private FormAction m_action;
        /// <summary>
        /// The preview entity dragged during copy or move. It stays null until the first left click
        /// on a highlighted object, and Reset removes it from the scene.
        /// </summary>
        private IEntity m_copy;

        /// <summary>
        /// Appearance saved by MarkTarget from the highlighted entity and written back by
        /// ResumeTarget; Copy also gives these values to each new copy. Only one set is held, so
        /// the previous target has to be resumed before another is marked.
        /// </summary>
        private int m_transparency = 50;
       
        /// <summary>
        /// Entity currently highlighted for copy or move, or the mesh picked for a vertex drag.
        /// </summary>
        private IEntity m_target;
        private bool m_showWireframe = false;
        private System.Drawing.Drawing2D.DashStyle m_dashStyle;

        /// <summary>
        /// Window positions of the previous and current mouse events. Their difference drives each
        /// incremental translation of m_copy.
        /// </summary>
        private Point m_last;
        private Point m_this;

        /// <summary>
        /// Face index hit when a vertex drag begins, and the mesh-wide index of the vertex being
        /// dragged, which MouseUp writes back to.
        /// </summary>
        private int m_localPick;
        private int m_localVertex;

        /// <summary>
        /// Sets up the gradient background and repaints the viewer whenever the property grid edits
        /// a value. It then loads a sample model synchronously from a path relative to the working
        /// directory.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            graphicsControl1.Viewport.BackgroundType = GraphicsControlBackgroundType.Gradient;

            graphicsControl1.Viewport.BackgroundTopColor = Color.Blue;
            graphicsControl1.Viewport.BackgroundMiddleColor = Color.LightBlue;
            graphicsControl1.Viewport.BackgroundBottomColor = Color.White;
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
            this.LoadModel(@"..\data\heart.dxf");           
            // Runs after the model is loaded so checkBox2 reflects the control's current tooltip
            // setting.
            this.SychronlizeControls();
        }

        /// <summary>
        /// Loads the chosen DXF through the control's background work helper. The first callback
        /// builds m_eList and reports progress, and the second puts the result on screen. The path
        /// travels in m_fileName because both callbacks take only the progress bar.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.AutoUpgradeEnabled = false;
            // Relative to the working directory, like the path used for the startup model.
            dialog.InitialDirectory = @"..\data\";
            dialog.Filter = "dxf Files|*.dxf";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_fileName = dialog.FileName;
                graphicsControl1.Viewport.ExecuteBackgroundWork(new ExecuteMethodCallback(LoadModel), new ExecuteMethodCallback(AfterLoad));
            }
        }

        /// <summary>
        /// Writes the whole control state to a .g3dproject file through the control's own Save;
        /// button4_Click reads it back with Restore.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.Filter = "Graphics3d|*.g3dproject";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {              
                // File.Create overwrites an existing file of the same name.
                BinaryWriter writer = new BinaryWriter(File.Create(ofd.FileName));
                graphicsControl1.Save(writer);
                writer.Close();
            }
        }

        /// <summary>
        /// Replaces the scene with one read from a .g3dproject file. The control is cleared first
        /// so restored entities are not added on top of the current ones, and the property grid is
        /// pointed at the restored entities afterwards.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Graphics3d|*.g3dproject";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                graphicsControl1.Clear();
                BinaryReader reader = new BinaryReader(File.OpenRead(ofd.FileName));
                graphicsControl1.Restore(reader);             
                this.propertyGrid1.SelectedObjects = graphicsControl1.Entities.ToArray();   
                reader.Close();
            }
        }

        /// <summary>
        /// Synchronous loader used at startup: reads the DXF, keeps only Polygons entities, and
        /// replaces the scene with them. When checkBox1 is ticked, each Polygons is converted to a
        /// TriMesh with a white silhouette line; otherwise the Polygons itself is kept and made
        /// visible. Any other entity type in the file is dropped.
        /// </summary>
        private void LoadModel(string fileName)
        {
            IEntity[] list = DXFImporter.Read(fileName, true);

           
            m_eList = new List<IEntity>();
            foreach (IEntity e in list)
            {
                if (e is Polygons)
                {
                    if (checkBox1.Checked)
                    {
                        TriMesh tri = (e as Polygons).ToTriMesh();
                        tri.Visible = true;
                        tri.SilhouetteLine.Color = Color.White;
                        m_eList.Add(tri);
                    }
                    else
                    {
                        e.Visible = true;
                        m_eList.Add(e);
                    }
                }
            }
            // Clearing happens only after the file has been read and filtered, so an exception
            // from the read leaves the previous scene in place.
            this.graphicsControl1.Clear();

            foreach (IEntity e in m_eList)
            {
                this.graphicsControl1.Entities.Add(e);
                // Tooltips show the entity name. They appear only while checkBox2 has ShowToolTips
                // turned on.
                e.ToolTip = e.Name;
            }
            // Frames the new model in the view.
            this.graphicsControl1.Viewport.ZoomExtents();
            this.propertyGrid1.SelectedObjects = m_eList.ToArray();   
        }

        /// <summary>
        /// Work half of the background load. It uses the same filtering and conversion as the
        /// string overload, but reads the path from m_fileName, honours cancellation and advances
        /// the progress bar. It leaves the control untouched; AfterLoad installs m_eList.
        /// </summary>
        private void LoadModel(Fenrivia.Graphics3D.Entities.ProgressBar bar)
        {
            IEntity[] list = DXFImporter.Read(m_fileName, true);

            m_eList = new List<IEntity>();
            // Progress counts every entity read, not only the kept ones, so Value reaches Maximum
            // after a full pass. For 40 entities of which 10 are Polygons, the bar still runs from
            // 0 to 40.
            bar.Maximum = list.Length;
            bar.Minimum = 0;

            foreach (IEntity e in list)
            {
                // On a cancel request it flags bar.Cancel and stops early, leaving m_eList partly
                // filled; AfterLoad checks Cancelled before showing anything.
                if (bar.CancellationPending)
                {
                    bar.Cancel = true;
                    break;
                }
                if (e is Polygons)
                {
                    if (checkBox1.Checked)
                    {
                        TriMesh tri = (e as Polygons).ToTriMesh();
                        tri.Visible = true;
                        tri.SilhouetteLine.Color = Color.White;
                        // In this loader the tooltip is set here for converted meshes; AfterLoad
                        // sets none.
                        tri.ToolTip = tri.Name;
                        m_eList.Add(tri);
                    }
                    else
                    {
                        e.Visible = true;
                        m_eList.Add(e);
                    }
                }
                bar.Value += 1;
            }         
        }

        /// <summary>
        /// Completion half of the background load. A cancelled or failed load returns before Clear,
        /// so the previous scene stays on screen. Otherwise the scene is replaced by m_eList,
        /// zoomed to fit and shown in the property grid.
        /// </summary>
        private void AfterLoad(Fenrivia.Graphics3D.Entities.ProgressBar bar)
        {
            if (bar.Cancelled)
                return;

            if (bar.Error != null)
            {
                MessageBox.Show("Error: " + bar.Error.Message);
                return;
            }

            this.graphicsControl1.Clear();

            foreach (IEntity e in m_eList)
            {
                this.graphicsControl1.Entities.Add(e);
            }
            this.graphicsControl1.Viewport.ZoomExtents();
            this.propertyGrid1.SelectedObjects = m_eList.ToArray();   
        }

        /// <summary>
        /// A right click finishes or cancels whatever mode is active, because every right click
        /// ends in Reset. For the two outline selection modes it first evaluates the outline drawn
        /// by earlier left clicks, provided that outline has at least three points.
        /// </summary>
        private void viewerControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_action == FormAction.None) return;
            if (e.Button == MouseButtons.Right)
            {
                switch (m_action)
                {
                    case FormAction.SelectPolygonByClosedPolyline:
                    case FormAction.SelectVertexByClosedPolyline:

                        // The outline polyline built up by MouseDown, in viewport coordinates. It
                        // is null if no left click has been made in this mode.
                        IEntity copy = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_SelectVertexByClosedPolyline);
                        if (copy != null)
                        {
                            Polyline polyline = copy as Polyline;
                            // Fewer than three points enclose no area, so the selection is skipped
                            // and the mode simply ends.
                            if (polyline.nVertex >= 3)
                            {
                                // Two temporary result entities are built, but only the one
                                // matching the mode is added to the scene.
                                PointsWithSingleColor selected = new PointsWithSingleColor();
                                selected.Color = Color.Red;
                                selected.Size = 3;
                                PolygonsWithSingleColor selectedPolygons = new PolygonsWithSingleColor();
                                selectedPolygons.Color = Color.Red;
                                selectedPolygons.ShowWireframe = true;
                                selectedPolygons.WireframeColor = Color.Red;

                                selected.Color = Color.Red;
                                selected.Size = 3;

                                String message = "";
                                foreach (IEntity entity in graphicsControl1.Entities)
                                {
                                    if (entity is Polygons)
                                    {
                                        Polygons polygons = entity as Polygons;

                                        // Per-entity count: vertices inside the outline in vertex
                                        // mode, or faces with any vertex inside in polygon mode.
                                        int nById = 0;
                                        for (int i = 0; i < polygons.nPolygon; i++)
                                        {
                                            Vector3[] vertices = polygons.GetVertices(i);
                                            // Each face's vertices are projected to viewport
                                            // coordinates so they can be tested against the
                                            // outline, which was recorded in that space. Vertices
                                            // shared by several faces are tested once per face. A
                                            // shared vertex inside the outline is therefore added
                                            // and counted once for each face that uses it.
                                            Vector3[] sViewport = graphicsControl1.Viewport.WorldToViewport(vertices);
                                            bool hasItem = false;
                                            for (int j = 0; j < vertices.Length; j++)
                                            {
                                                if (Geometry3D.TestPointInPolygon(polyline.Vertices, sViewport[j]))
                                                {
                                                    hasItem = true;
                                                    if (m_action == FormAction.SelectVertexByClosedPolyline)
                                                    {
                                                        selected.AddPoint(vertices[j]);
                                                        nById++;
                                                    }
                                                }
                                            }

                                            // Polygon mode takes the whole face if any one vertex
                                            // falls inside. Example: a triangle with two of its
                                            // three vertices inside adds two points and counts two
                                            // in vertex mode, but adds all three vertices as one
                                            // red face and counts one in polygon mode.
                                            if (hasItem && m_action == FormAction.SelectPolygonByClosedPolyline)
                                            {
                                                foreach (Vector3 s in vertices)
                                                    selectedPolygons.AddVertex(s);
                                                selectedPolygons.MarkObject();
                                                nById++;
                                            }
                                        }

                                        if (nById > 0 && m_action == FormAction.SelectVertexByClosedPolyline)
                                        {
                                            message += "\n" + entity.Name + " has " + nById + " vertices are selected";
                                        }
                                        else
                                        {
                                            message += "\n" + entity.Name + " has " + nById + " polygons are selected";
                                        }
                                    }

                                    // The same test for triangle meshes, walking their nFace
                                    // faces.
                                    if (entity is TriMesh)
                                    {
                                        TriMesh triMesh = entity as TriMesh;
                                        int nById = 0;
                                        for (int i = 0; i < triMesh.nFace; i++)
                                        {
                                            Vector3[] vertices = triMesh.GetVertices(i);
                                            Vector3[] sViewport = graphicsControl1.Viewport.WorldToViewport(vertices);
                                            bool hasItem = false;                                           
                                            for (int j = 0; j < vertices.Length; j++)
                                            {
                                                if (Geometry3D.TestPointInPolygon(polyline.Vertices, sViewport[j]))
                                                {                                                   
                                                    hasItem = true;
                                                    if (m_action == FormAction.SelectVertexByClosedPolyline)
                                                    {
                                                        selected.AddPoint(vertices[j]);
                                                        nById++;
                                                    }
                                                }
                                            }

                                            if (hasItem && m_action == FormAction.SelectPolygonByClosedPolyline)
                                            {
                                                foreach (Vector3 s in vertices)
                                                    selectedPolygons.AddVertex(s);
                                                selectedPolygons.MarkObject();
                                                nById++;
                                            }
                                        }
                                        if (nById > 0 && m_action == FormAction.SelectVertexByClosedPolyline)
                                        {
                                            message += "\n" + nById + " vertices were selected with " + entity.Name;
                                        }
                                        else
                                        {
                                            message += "\n" + nById + " polygons were selected with " + entity.Name;
                                        }
                                    }
                                }

                                // The result is shown only while the message box is open. It is
                                // added and drawn, then removed again after the modal box is
                                // dismissed, so a selection leaves the scene as it was.
                                if (m_action == FormAction.SelectVertexByClosedPolyline)
                                {
                                    graphicsControl1.Entities.Add(selected);
                                }
                                else
                                {
                                    graphicsControl1.Entities.Add(selectedPolygons);
                                }
                                graphicsControl1.Redraw();
                                MessageBox.Show(message);
                                graphicsControl1.Entities.Remove(selected);
                                graphicsControl1.Entities.Remove(selectedPolygons);
                                graphicsControl1.Redraw();
                            }
                        }
                        break;
                }
                // Runs for any mode on a right click, which is how the status bar's cancel hint is
                // carried out.
                Reset();
            }
           
        }

        /// <summary>
        /// Drives hover feedback and drags for the active mode, and ends with a redraw.
        /// </summary>
        private void viewerControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_action == FormAction.None) return;
            switch (m_action)
            {
                case FormAction.CopyObject:
                case FormAction.MoveObject:
                    // The square follows the cursor in both phases. The cross hairs are drawn only
                    // while an object is being chosen, before a copy exists.
                    ShowSuqareIndicator(e.Location);
                    if (m_copy == null)
                        ShowCrossIndicator(e.Location);

                    if (m_copy == null)
                    {
                        // Hover picking: moving off every object restores the highlighted one, and
                        // moving onto a different one restores the old before marking the new,
                        // because MarkTarget keeps only one saved appearance. When nothing is
                        // marked yet, MarkTarget sets m_target, so the inequality test that
                        // follows is false and the target is not marked twice.
                        IEntity target = graphicsControl1.Viewport.SelectEntityFromVisible3D(e.Location);
                        if (target == null)
                        {
                            ResumeTarget(m_target);
                        }
                        else
                        {
                            if (m_target == null)
                            {
                                MarkTarget(target);
                            }
                            if (target != m_target)
                            {
                                ResumeTarget(m_target);
                                MarkTarget(target);
                            }
                        }
                    }
                    else
                    {
                        // Once the copy exists, the cursor drags it. The world point under the
                        // cursor gives a depth at which the window displacement from m_last to
                        // m_this becomes a world vector. m_last is then advanced, so each event
                        // translates the copy only by its own increment.
                        Vector3[] pos = graphicsControl1.Viewport.WindowToWorldWithDrawingVisible3D(e.Location);
                        m_this = e.Location;
                        Vector3 d = graphicsControl1.Viewport.WindowToWorld(pos[0], m_last, m_this);
                        m_copy.Translate(d);
                        m_last = m_this;
                    }                 
                    break;

                case FormAction.ChangeElementColor:
                    {
                        Vector3 pos;
                        IEntity target;
                        uint local;

                        // Outlines the face under the cursor; local is the face index inside the
                        // hit entity.
                        if (graphicsControl1.Viewport.WindowToWorldWithDrawingVisible3D(e.Location, out pos, out target, out local))
                        {
                            if (target is Polygons)
                            {
                                Polygons polygons = target as Polygons;
                                Vector3[] vertices = polygons.GetVertices((int)local);
                                ShowElement(vertices);                               
                            }

                            if (target is TriMesh)
                            {
                                TriMesh trimesh = target as TriMesh;
                                Vector3[] vertices = trimesh.GetVertices((int)local);
                                ShowElement(vertices);    

                            }
                            else if (target is PolyfaceMesh)
                            {
                                PolyfaceMesh mesh = target as PolyfaceMesh;
                                Vector3[] vertices = mesh.GetVertices((int)local);
                                ShowElement(vertices);    
                            }
                        }
                    }
                    break;

                case FormAction.MoveVetex:
                    // Moves point 0 of the drag star, which is the dragged vertex, to the cursor.
                    // The other points stay on the neighbouring vertices and on the vertex's start
                    // position, so the lines stretch like a rubber band.
                    IEntity temp2 = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_MoveVetex);
                    if (temp2 != null)
                    {
                        LinesWithSingleColor lineTemp = temp2 as LinesWithSingleColor;
                        lineTemp.SetVertexAt(0, graphicsControl1.Viewport.WindowToViewport(e.Location));
                        lineTemp.UpdateView(graphicsControl1.Viewport);
                        graphicsControl1.Redraw();
                    }                
                    break;
                case FormAction.SelectPolygonByClosedPolyline:
                case FormAction.SelectVertexByClosedPolyline:
                    // Moves the middle point of the rubber band to the cursor. Its other two
                    // points sit on the first click and the latest click, so it previews the two
                    // edges that would close the outline through the cursor.
                    IEntity temp3 = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_SelectVertexByClosedPolyline_RubberLine);
                    if (temp3 != null)
                    {
                        Polyline polyline = temp3 as Polyline;
                        polyline.Vertices[1] = graphicsControl1.Viewport.WindowToViewport(e.Location);
                        polyline.UpdateView(graphicsControl1.Viewport);                        
                        graphicsControl1.Redraw();
                    }                
                    break;
            }
            // Redraws on every move so the indicators and previews track the cursor.
            graphicsControl1.Redraw();
        }

        /// <summary>
        /// Left-button presses perform the step of the active mode. m_last is recorded for any
        /// button, so a following drag in copy or move starts from the press point; right clicks
        /// are handled in MouseClick.
        /// </summary>
        private void viewerControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_action == FormAction.None) return;
            m_last = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                switch (m_action)
                {
                    case FormAction.SelectPolygonByClosedPolyline:
                    case FormAction.SelectVertexByClosedPolyline:
                        {
                            // The first click creates both overlays: the outline with one point,
                            // and the rubber band with the click point three times. Later clicks
                            // append to the outline and move the rubber band's last point to the
                            // new click, keeping its first point on the outline's start.
                            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_SelectVertexByClosedPolyline);
                            if (temp == null)
                            {
                                Polyline polyline = new Polyline();
                                polyline.Name = FormAction_SelectVertexByClosedPolyline;
                                polyline.AddVertex(graphicsControl1.Viewport.WindowToViewport(e.Location));
                                polyline.Closed = false;
                                polyline.Color = graphicsControl1.Viewport.RubberLineAttribute.Color;
                                polyline.Width = graphicsControl1.Viewport.RubberLineAttribute.Width;
                                graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(polyline);

                                Polyline polyline2 = new Polyline();
                                polyline2.Name = FormAction_SelectVertexByClosedPolyline_RubberLine;
                                polyline2.AddVertex(graphicsControl1.Viewport.WindowToViewport(e.Location));
                                polyline2.AddVertex(graphicsControl1.Viewport.WindowToViewport(e.Location));
                                polyline2.AddVertex(graphicsControl1.Viewport.WindowToViewport(e.Location));
                                polyline2.Closed = false;
                                polyline2.Color = graphicsControl1.Viewport.RubberLineAttribute.Color;
                                polyline2.Width = graphicsControl1.Viewport.RubberLineAttribute.Width;
                                graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(polyline2);
                            }
                            else
                            {
                                Polyline polyline = temp as Polyline;
                                polyline.AddVertex(graphicsControl1.Viewport.WindowToViewport(e.Location));
                                polyline.UpdateView(graphicsControl1.Viewport);
                                Polyline rubberLine = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_SelectVertexByClosedPolyline_RubberLine) as Polyline;
                                rubberLine.Vertices[2] = graphicsControl1.Viewport.WindowToViewport(e.Location);
                                rubberLine.UpdateView(graphicsControl1.Viewport);
                            }
                            graphicsControl1.Redraw();
                        }
                        break;

                    case FormAction.ChangeElementColor:
                        {
                            Vector3 pos;
                            IEntity target;
                            uint local;

                            // A click that hits nothing keeps the mode active. A hit opens a
                            // colour dialog for that face and ends the mode whether or not a
                            // colour was chosen.
                            if (graphicsControl1.Viewport.WindowToWorldWithDrawingVisible3D(e.Location, out pos, out target, out local) == false)                         
                                break;
   
                            if (target is Polygons)
                            {
                                Polygons polygons = target as Polygons;
                                Vector3[] vertices = polygons.GetVertices((int)local);
                                ColorDialog dialog = new ColorDialog();
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    polygons.SetColorAt((int)local, dialog.Color);
                                    polygons.UpdateView(graphicsControl1.Viewport);
                                }
                                Reset();
                            }

                            if (target is TriMesh)
                            {
                                TriMesh trimesh = target as TriMesh;
                                Vector3[] vertices = trimesh.GetVertices((int)local);
                                ColorDialog dialog = new ColorDialog();
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    trimesh.SetColorAt((int)local, dialog.Color);
                                    trimesh.UpdateView(graphicsControl1.Viewport);
                                }
                                Reset();
                            }
                            else if (target is PolyfaceMesh)
                            {
                                PolyfaceMesh mesh = target as PolyfaceMesh;
                                Vector3[] vertices = mesh.GetVertices((int)local);
                                ColorDialog dialog = new ColorDialog();
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    mesh.SetColorAt((int)local, dialog.Color);
                                    mesh.UpdateView(graphicsControl1.Viewport);
                                }
                                Reset();
                            }
                        }
                        break;

                    case FormAction.Subdivide:
                        {
                            // Only a triangle mesh is subdivided. A click on anything else keeps
                            // the mode waiting.
                            IEntity target = graphicsControl1.Viewport.SelectEntityFromVisible3D(e.Location);
                            if (target is TriMesh)
                            {
                                (target as TriMesh).Subdivide(null);
                                target.UpdateView(graphicsControl1.Viewport);
                                Reset();
                            }
                        }
                        break;

                    case FormAction.CopyObject:
                        // Copy works in two phases. The first click on a highlighted object adds a
                        // preview copy that then follows the mouse. Each later click validates the
                        // preview's transformation and stamps a further copy of it into the scene,
                        // so several copies can be placed before a right click. Reset then removes
                        // only the preview.
                        if (m_copy != null)
                        {
                            m_copy.ValidateTransformation();
                            m_copy.UpdateView(graphicsControl1.Viewport);
                            graphicsControl1.Entities.Add(Copy(m_copy));
                            graphicsControl1.Redraw();
                        }
                        else if (m_target != null)
                        {
                            m_copy = Copy(m_target);
                            graphicsControl1.Entities.Add(m_copy);
                            HideCrossIndicator();
                            graphicsControl1.Redraw();
                        }
                        break;
                    case FormAction.MoveObject:
                        // Move uses the same preview copy, but the second click copies the
                        // validated preview back into the original with m_target.Copy and ends the
                        // mode. Reset then removes the preview and restores the original's
                        // appearance.
                        if (m_copy != null)
                        {
                            m_copy.ValidateTransformation();
                            m_target.Copy(m_copy);
                            m_target.UpdateView(graphicsControl1.Viewport);
                            Reset();
                        }
                        else if (m_target != null)
                        {
                            m_copy = Copy(m_target);
                            graphicsControl1.Entities.Add(m_copy);
                            HideCrossIndicator();
                            graphicsControl1.Redraw();
                        }
                        break;

                    case FormAction.AddLabel:
                        Vector3 pos1;
                        IEntity target1;
                        uint local1;

                        if (graphicsControl1.Viewport.WindowToWorldWithDrawingVisible3D(e.Location, out pos1, out target1, out local1) == false)
                            break;

                        Fenrivia.Graphics3D.Entities.Label label = new Fenrivia.Graphics3D.Entities.Label();

                        label.TextAttribute.HorizontalAlignment = TextHorizontalAlignment.Left;
                        label.TextAttribute.VerticalAlignment = TextVerticalAlignment.Bottom;
                        label.ShowBackground = true;
                        label.BackColor = Color.Yellow;
                        label.Position = pos1;
                        label.Text = "test";
                        // The text height is a tenth of the smallest side of the visible model
                        // extent. With a smallest side of 200 units, the label is 20 units tall.
                        label.TextAttribute.Height = (float)(graphicsControl1.Viewport.GetVisibleModelExtent().MinSize() / 10);
                        graphicsControl1.Entities.Add(label);

                        Reset();
                        break;

                    case FormAction.MoveVetex:
                        {
                            Vector3 world;
                            IEntity target;
                            uint local;
                            
                            // Only a triangle mesh can have a vertex dragged. m_target and the
                            // face index are stored before the range check so that MouseUp knows
                            // which mesh is involved.
                            if (graphicsControl1.Viewport.WindowToWorldWithDrawingVisible3D(e.Location, out world, out target, out local))
                            {
                                if (target is TriMesh)
                                {
                                    m_target = target;                                
                                    m_localPick = (int)local;
                                    TriMesh triMesh = target as TriMesh;

                                    // A face index at or past nFace ends the case without drawing
                                    // the drag star. MouseUp then finds no star, clears the
                                    // overlays and leaves the mode active.
                                    if (local >= triMesh.nFace)
                                        break;

                                    Vector3[] vertices = triMesh.GetVertices((int)local);
                                    int[] triIndex = triMesh.GetTriangle(m_localPick);
                                    // Picks the face corner nearest to the hit point by squared
                                    // distance, then maps that corner through the face's index
                                    // triple to the mesh-wide vertex index. Example: corners at
                                    // squared distances 4, 1 and 9 pick the second corner, and if
                                    // the triangle is {12, 7, 30} the dragged vertex is 7.
                                    double min = double.PositiveInfinity;
                                    int nth = 0, nMin = 0;
                                    foreach (Vector3 v in vertices)
                                    {
                                        double d = (v - world).Mag2();
                                        if (d < min)
                                        {
                                            min = d;
                                            nMin = nth;
                                        }
                                        nth++;
                                    }
                                    m_localVertex = triIndex[nMin];

                                    Vector3 picked = triMesh.GetVertexAt(triIndex[nMin]);
                                    int[] vIndex = triMesh.GetVerticesAroundVertex(m_localVertex);
                                    // The star's points are the picked vertex twice, followed by
                                    // every neighbouring vertex. Point 0 will follow the cursor,
                                    // point 1 stays at the start position to show the
                                    // displacement, and one line joins point 0 to each point. For
                                    // a vertex with five neighbours this gives seven points and
                                    // seven lines, the first from point 0 to itself.
                                    Vector3[] world2= new Vector3[vIndex.Length + 2];
                                    world2[0] = picked;
                                    world2[1] = picked;
                                    for (int i = 0; i < vIndex.Length; i++)
                                    {
                                        world2[i + 2] = triMesh.GetVertexAt(vIndex[i]);
                                    }
                                    // Converted to viewport coordinates because the star is added
                                    // as a viewport-space overlay, like the other indicators.
                                    Vector3[] temp = graphicsControl1.Viewport.WorldToViewport(world2);
                                    LinesWithSingleColor lines = new LinesWithSingleColor();
                                    for (int i = 0; i < temp.Length; i++)
                                    {
                                        lines.AddVertex(temp[i]);
                                        lines.AddLine(new int[] { 0, i });                      
                                    }
                                    lines.ShowVertex = true;
                                    lines.VertexSize = graphicsControl1.Viewport.RubberLineAttribute.VertexAttribute.Size;             
                                    lines.Name = FormAction_MoveVetex;
                                    lines.Color = graphicsControl1.Viewport.RubberLineAttribute.Color;
                                    lines.Width = graphicsControl1.Viewport.RubberLineAttribute.Width;
                                    graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(lines);
                                }
                            }
                        }
                        break;

                    
                }
            }
        }

        /// <summary>
        /// Finishes a vertex drag. Only the MoveVetex case does anything.
        /// </summary>
        private void viewerControl1_MouseUp(object sender, MouseEventArgs e)
        {           
            switch (m_action)
            {
                case FormAction.MoveVetex:
                    if (m_target is TriMesh)
                    {
                        IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_MoveVetex);
                        if (temp != null)
                        {
                            if (m_target != null && m_target is TriMesh)
                            {
                                LinesWithSingleColor lines = temp as LinesWithSingleColor;
                                TriMesh trimesh = m_target as TriMesh;
                                Vector3 vTemp = lines.GetVertexAt(0);                             
                                // The star's moved point is mapped back to the window, then into
                                // the world at the window depth the vertex had before the drag.
                                // The vertex therefore moves within a plane parallel to the screen
                                // through its old position.
                                trimesh.SetVertexAt(m_localVertex, graphicsControl1.Viewport.WindowToWorld(graphicsControl1.Viewport.ViewportToWindow(vTemp), graphicsControl1.Viewport.WorldToWindow(trimesh.GetVertexAt(m_localVertex)).Z));
                                trimesh.UpdateView(graphicsControl1.Viewport);
                                // Reset ends the mode after a single drag, so the button has to be
                                // pressed again for another vertex.
                                Reset();
                            }
                        }
                        // Overlays are cleared even when no star was drawn, for instance after a
                        // press whose face index was out of range.
                        graphicsControl1.Viewport.ClearEntityWithViewportCoordinateSystem();
                        graphicsControl1.Redraw();
                    }                   
                    break;

                case FormAction.SelectPolygonByClosedPolyline:
                    break;
            }
        }

        /// <summary>
        /// Draws or updates a closed, dashed red outline of one face in viewport coordinates. The
        /// single overlay is found by name and reused, so only the latest hovered face is outlined.
        /// </summary>
        private void ShowElement(Vector3[] world)
        {
            Vector3[] vertices = graphicsControl1.Viewport.WorldToViewport(world);

            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_ShowElement);

            if (temp == null)
            {
                Polyline polyline = new Polyline();
                polyline.Name = FormAction_ShowElement;
                polyline.Vertices = vertices;
                polyline.Closed = true;
                polyline.Color = Color.Red;
                polyline.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(polyline);
            }
            else
            {
                Polyline polyline = temp as Polyline;
                polyline.Vertices = vertices;
                polyline.UpdateView(graphicsControl1.Viewport);
            }
            graphicsControl1.Redraw();
        }
  
        #region methods for indicators
        /// <summary>
        /// Keeps a black square, 10 viewport units wide, centred on the cursor, since sz is half
        /// the side. For a cursor at viewport (100, 50) the corners are (95, 45), (105, 45), (105,
        /// 55) and (95, 55). After creation, the four points are overwritten in place rather than a
        /// new polyline being added.
        /// </summary>
        private void ShowSuqareIndicator(Point win)
        {
            Vector3 view = graphicsControl1.Viewport.WindowToViewport(win);
            int sz=5;
            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_Square_Indicator);
            if (temp == null)
            {
                Polyline p = new Polyline();
                p.Name = FormAction_Square_Indicator;
                Vector3 vertex = view - new Vector3(sz, sz, 0.0);
                p.AddVertex(vertex);
                vertex.X += 2 * sz;
                p.AddVertex(vertex);
                vertex.Y += 2 * sz;
                p.AddVertex(vertex);
                vertex.X -= 2 * sz;
                p.AddVertex(vertex);
                p.Closed = true;
                p.Width = 2;
                p.Color = Color.Black;

                p.UpdateView(graphicsControl1.Viewport);
                graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(p);
            }
            else
            {
                Polyline p = temp as Polyline;
                Vector3 vertex = view - new Vector3(sz, sz, 0.0);
                p.Vertices[0]= vertex;
                vertex.X += 2 * sz;
                p.Vertices[1]= vertex;
                vertex.Y += 2 * sz;
                p.Vertices[2] = vertex;
                vertex.X -= 2 * sz;
                p.Vertices[3] = vertex;
                p.UpdateView(graphicsControl1.Viewport);
                // Visible is set again because the hide helper only hides the overlay.
                p.Visible = true;
            }
        }

        /// <summary>
        /// Hides rather than removes the square, so the show method can reuse it.
        /// </summary>
        private void HideSqureIndicator()
        {
            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_Square_Indicator);
            if (temp != null)
            {
                temp.Visible = false;
            }
        }

        /// <summary>
        /// Draws cross hairs through the cursor: a horizontal line across the control's width and a
        /// vertical one down its height, using those sizes as the viewport extent. On later calls
        /// the existing Lines overlay is cleared and refilled.
        /// </summary>
        private void ShowCrossIndicator(Point win)
        {
            Vector3 view = graphicsControl1.Viewport.WindowToViewport(win);
            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_Cross_Indicator);
            if (temp == null)
            {
                Lines lines = new Lines();
                lines.Name = FormAction_Cross_Indicator;
                lines.AddLine(new Vector3[] { new Vector3(0.0, view.Y, 0.0), new Vector3(graphicsControl1.Width, view.Y, 0.0) }, Color.Black);
                lines.AddLine(new Vector3[] { new Vector3(view.X, 0.0, 0.0), new Vector3(view.X, graphicsControl1.Height, 0.0) }, Color.Black);
                lines.Width = 2;
                lines.UpdateView(graphicsControl1.Viewport);
                graphicsControl1.Viewport.AddEntityWithViewportCoordinateSystem(lines);
            }
            else
            {
                Lines lines = temp as Lines;
                lines.Clear();
                lines.AddLine(new Vector3[] { new Vector3(0.0, view.Y, 0.0), new Vector3(graphicsControl1.Width, view.Y, 0.0) }, Color.Black);
                lines.AddLine(new Vector3[] { new Vector3(view.X, 0.0, 0.0), new Vector3(view.X, graphicsControl1.Height, 0.0) }, Color.Black);
                lines.UpdateView(graphicsControl1.Viewport);
                lines.Visible = true;
            }
        }

        /// <summary>
        /// Called when the preview copy is created, so the cross hairs vanish while the square
        /// keeps following the drag.
        /// </summary>
        private void HideCrossIndicator()
        {
            IEntity temp = graphicsControl1.Viewport.GetEntityWithViewportCoordinateSystem(FormAction_Cross_Indicator);
            if (temp != null)
            {
                temp.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Highlights an entity under the cursor. For a triangle mesh or Polygons, it saves
        /// transparency, wireframe visibility and wireframe style into the shared fields, then
        /// shows the entity half transparent with a dotted wireframe. Any other entity type becomes
        /// m_target without a visual change.
        /// </summary>
        private void MarkTarget(IEntity obj)
        {
            if (obj is TriMesh)
            {
                TriMesh mesh = obj as TriMesh;
                m_transparency = mesh.Transparency;
                m_showWireframe = mesh.ShowWireframe;
                m_dashStyle = mesh.WireframeStyle;

                mesh.Transparency = 50;
                mesh.ShowWireframe = true;
                mesh.WireframeStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }

            if (obj is Polygons)
            {
                Polygons polygons = obj as Polygons;
                m_transparency = polygons.Transparency;
                m_showWireframe = polygons.ShowWireframe;
                m_dashStyle = polygons.WireframeStyle;

                polygons.Transparency = 50;
                polygons.ShowWireframe = true;
                polygons.WireframeStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }

            m_target = obj;
            graphicsControl1.Redraw();
        }

        /// <summary>
        /// Puts back the appearance saved by the last MarkTarget and clears m_target. A null
        /// argument or another entity type skips the restore but still clears m_target and redraws;
        /// MouseMove passes null when the cursor leaves all objects with nothing marked.
        /// </summary>
        private void ResumeTarget(IEntity obj)
        {
            if (obj is TriMesh)
            {
                TriMesh mesh = obj as TriMesh;
                mesh.Transparency = m_transparency;
                mesh.ShowWireframe = m_showWireframe;
                mesh.WireframeStyle = m_dashStyle;
            }

            if (obj is Polygons)
            {
                Polygons polygons = obj as Polygons;
                polygons.Transparency = m_transparency;
                polygons.ShowWireframe = m_showWireframe;
                polygons.WireframeStyle = m_dashStyle;
            }

            m_target = null;
            graphicsControl1.Redraw();
        }
      
        /// <summary>
        /// Makes a new entity of the same kind and copies obj into it. Mesh and Polygons copies get
        /// the saved pre-highlight appearance, because the source usually still shows the hover
        /// highlight. Any other kind is copied into a plain Entity.
        /// </summary>
        private IEntity Copy(IEntity obj)
        {
            IEntity entity;

            if (obj is TriMesh)
            {
                entity = new TriMesh();
                entity.Copy(obj);
                
                (entity as TriMesh).Transparency = m_transparency;
                (entity as TriMesh).ShowWireframe = m_showWireframe;
                (entity as TriMesh).WireframeStyle = m_dashStyle;
                return entity;
            }

            if (obj is Polygons)
            {
                entity = new Polygons();
                entity.Copy(obj);

                (entity as Polygons).Transparency = m_transparency;
                (entity as Polygons).ShowWireframe = m_showWireframe;
                (entity as Polygons).WireframeStyle = m_dashStyle;
                return entity;
            }

            entity = new Entity();
            entity.Copy(obj);
            return entity;
        }

        /// <summary>
        /// Returns the viewer to plain navigation. It re-enables the control's built-in mouse
        /// actions, restores the arrow cursor, removes every viewport overlay and unsubscribes all
        /// four handlers. Removing a handler that was never added does nothing, so Reset can follow
        /// any mode.
        /// </summary>
        private void Reset()
        {
            graphicsControl1.UseActionAccelerator = true;
            graphicsControl1.Cursor = Cursors.Arrow;
            graphicsControl1.Viewport.ClearEntityWithViewportCoordinateSystem();
            graphicsControl1.MouseClick -= new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown -= new MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove -= new MouseEventHandler(viewerControl1_MouseMove);
            graphicsControl1.MouseUp -= new MouseEventHandler(viewerControl1_MouseUp);
             
            // Removes the copy or move preview. Copies stamped by CopyObject are separate entities
            // and stay.
            graphicsControl1.Entities.Remove(m_copy);

            // Must run before m_action is cleared, since this test reads it. Only copy and move
            // leave a highlight to undo.
            if (m_action == FormAction.MoveObject || m_action == FormAction.CopyObject)
            {
                ResumeTarget(m_target);
            }
            m_action = FormAction.None;
            graphicsControl1.Redraw();
            m_copy = null;
            m_target = null;                   
        }

        /// <summary>
        /// Each mode button starts with Reset so that handlers from a previous mode are not left
        /// subscribed or subscribed twice. It then switches off the control's own mouse actions so
        /// clicks reach these handlers. Colour change needs no MouseUp.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)//change color 
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Simply click on polygon of object to change color. Mouse right click to cancel this action!";
            m_action = FormAction.ChangeElementColor;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
        }

        /// <summary>
        /// Add label: one left click on a model point places a label there and ends the mode.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)//add text
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Simply click on object to add label. Mouse right click to cancel this action!";
            m_action = FormAction.AddLabel;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
        }

        /// <summary>
        /// Copy and move share the hover, preview and drag code; only what a later click does
        /// differs.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)//copy
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Mouse right click to cancel this action!";
            m_action = FormAction.CopyObject;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
        }

        private void button7_Click(object sender, EventArgs e)//move object
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Mouse right click to cancel this action!";
            m_action = FormAction.MoveObject;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
        }

        /// <summary>
        /// One of the modes that also subscribes MouseUp, which commits the drag.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)//move vertex
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Mouse left button to select vertex, drag, and release. Mouse right click to cancel this action!";
            m_action = FormAction.MoveVetex;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
            graphicsControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseUp);
        }

        /// <summary>
        /// Unticking checkBox3 fires its CheckedChanged handler when the box was ticked, which
        /// turns silhouettes off on all entities. Wireframes are then shown on every triangle mesh
        /// so its triangles are drawn. No MouseMove handler is subscribed.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)//subdivide
        {
            Reset();
            checkBox3.Checked = false;
            this.toolStripStatusLabel1.Text = "Click on the object to be subdivided. Mouse right click to cancel this action!";
            m_action = FormAction.Subdivide;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            foreach (IEntity entity in graphicsControl1.Entities)
            {
                if (entity is TriMesh)
                {
                    (entity as TriMesh).ShowWireframe = true;
                }
            }
            graphicsControl1.Redraw();
        }

        /// <summary>
        /// Vertex and polygon selection differ only in m_action. Left clicks build the outline,
        /// movement drives the rubber band, and a right click evaluates the outline.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)//select vertices
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Draw a closed polyline (complex polygon) with mouse to select. Mouse right click to cancel this action!";
            m_action = FormAction.SelectVertexByClosedPolyline;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
            graphicsControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseUp);
        }

        private void button11_Click(object sender, EventArgs e)//select polygons
        {
            Reset();
            this.toolStripStatusLabel1.Text = "Draw a closed polyline (complex polygon) with mouse to select. Mouse right click to cancel this action!";
            m_action = FormAction.SelectPolygonByClosedPolyline;
            graphicsControl1.UseActionAccelerator = false;
            graphicsControl1.Action = GraphicsControlAction.None;
            graphicsControl1.Cursor = Cursors.Cross;
            graphicsControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseClick);
            graphicsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseDown);
            graphicsControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseMove);
            graphicsControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(viewerControl1_MouseUp);
        }

        /// <summary>
        /// Mirrors the checkbox into the control's tooltip display.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            graphicsControl1.ShowToolTips = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Assigning Checked raises CheckedChanged when the value differs, which writes the same
        /// value back to the control.
        /// </summary>
        private void SychronlizeControls()
        {
            this.checkBox2.Checked = graphicsControl1.ShowToolTips;
        }

        /// <summary>
        /// Edits in the grid change entity properties directly, so the viewer is invalidated to
        /// repaint them.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            graphicsControl1.Invalidate(); 
        }

        /// <summary>
        /// Saves the current view as an image in the format picked in the dialog. FilterIndex is
        /// 1-based and follows the order of the filter string.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.InitialDirectory = ".";
            ofd.Filter = "Bitmap (*.bmp)|*.bmp|Portable Network Graphics (*.png)|*.png|Tag Image File Format (*.tif)|*.tif|Graphics Interchange Format (*.gif)|*.gif|Windows metafile (*.wmf)|*.wmf|Enhanced Windows Metafile (*.emf)|*.emf";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.FileName = "";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Refresh repaints the form before the view is captured.
                Refresh();
                Cursor = Cursors.WaitCursor;
                Bitmap data = graphicsControl1.CopyViewImage();                
                switch (ofd.FilterIndex)
                {
                    case 1:
                        data.Save(ofd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case 2:
                        data.Save(ofd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case 3:
                        data.Save(ofd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                    case 4:
                        data.Save(ofd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case 5:
                    case 6:
                        // GDI+ has no metafile encoder and Save would write a PNG under these
                        // names, so the image is recorded into a metafile instead.
                        SaveAsMetafile(data, ofd.FileName, ofd.FilterIndex == 5);
                        break;
                }
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Converts an enhanced metafile into Windows metafile bytes and returns the byte count.
        /// With a zero size and a null buffer, it only reports the size needed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdiplus.dll")]
        private static extern uint GdipEmfToWmfBits(IntPtr hEmf, uint bufferSize, byte[] buffer, int mappingMode, int flags);

        /// <summary>
        /// Frees the enhanced metafile handle taken from the Metafile object.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hEmf);

        /// <summary>
        /// Draws the image into an enhanced metafile recorded against this form's device context.
        /// A Windows metafile is converted from it with the placeable header (flag 4) in the
        /// anisotropic mapping mode (8).
        /// </summary>
        private void SaveAsMetafile(Bitmap image, string fileName, bool windowsMetafile)
        {
            // The form's device context serves only as the reference for the metafile and is
            // released before drawing. The EMF case records straight into the file; the WMF case
            // records in memory for conversion.
            System.Drawing.Imaging.Metafile metafile;
            using (Graphics g = CreateGraphics())
            {
                IntPtr hdc = g.GetHdc();
                metafile = windowsMetafile ? new System.Drawing.Imaging.Metafile(hdc, System.Drawing.Imaging.EmfType.EmfOnly)
                    : new System.Drawing.Imaging.Metafile(fileName, hdc, System.Drawing.Imaging.EmfType.EmfOnly);
                g.ReleaseHdc(hdc);
            }
            // Disposing the Graphics ends recording, which has to happen before the handle is
            // taken or the file is finished.
            using (Graphics mg = Graphics.FromImage(metafile))
                mg.DrawImage(image, 0, 0, image.Width, image.Height);
            if (windowsMetafile)
            {
                // GetHenhmetafile hands the handle over, so it is freed here once the bits are
                // copied.
                IntPtr emf = metafile.GetHenhmetafile();
                // Called twice: first to learn the buffer size, then to fill the buffer.
                byte[] bits = new byte[GdipEmfToWmfBits(emf, 0, null, 8, 4)];
                GdipEmfToWmfBits(emf, (uint)bits.Length, bits, 8, 4);
                DeleteEnhMetaFile(emf);
                File.WriteAllBytes(fileName, bits);
            }
            metafile.Dispose();
        }

        /// <summary>
        /// Copies the current view to the clipboard as a bitmap. Format conversion is allowed, and
        /// the data is kept on the clipboard after the program exits.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            Bitmap temp = graphicsControl1.CopyViewImage();            
            DataObject data = new DataObject();
            data.SetData(DataFormats.Bitmap, true, temp);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Applies the checkbox state to the silhouette of every entity currently in the scene.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            foreach (IEntity target in graphicsControl1.Entities)
            {
                target.ShowSilhouette = (sender as CheckBox).Checked;
            }
            graphicsControl1.Redraw();
        }
    }
}
