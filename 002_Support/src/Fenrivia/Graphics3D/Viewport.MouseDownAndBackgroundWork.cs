/*
 * Handles a mouse press in the viewport and runs long jobs on a background worker. HandleMouseDown
 * first lets interactive entities react to a right press, then dispatches on the container's
 * current action. Navigation goes to the planar state or the active camera, depending on the view
 * mode. Queries pick a world point and raise OnActionPerformed, selection updates Picked flags,
 * and drawing builds vertices in PolylineLayer with screen-space rubber lines. Rubber lines and
 * point sets are found again by name, so state carries from one press to the next.
 * InitializeBackgroundWorker must run before ExecuteBackgroundWork, whose stored callback
 * OnWorkDoWork runs and OnWorkCompleted clears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Utilities;

namespace Fenrivia.Graphics3D {
	/// <summary>
	/// 视口对象，用于绘图
	/// </summary>
	public partial class Viewport {
		/// <summary>
		/// Names under which rubber lines and point sets are stored in the viewport or world entity
		/// collections. Each press finds what an earlier press created by looking up these names.
		/// </summary>
		private static readonly string RubberLineName = Graphics3DManifestLoaderAlt.hyh(11650);
		private static readonly string TrailingRubberLineName = Graphics3DManifestLoaderAlt.hyh(11674);
		private static readonly string DrawnPointsName = Graphics3DManifestLoaderAlt.hyh(11633);
		private static readonly string PointsPreviewName = Graphics3DManifestLoaderAlt.hyh(11661);

		/// <summary>
		/// Interactive entities get the first chance at the press. If the picked entity's
		/// MousePress returns true, the method returns at once, skipping the action dispatch and
		/// the final Invalidate. Otherwise it records LastMousePoint and acts on Container.Action,
		/// which the accelerator may have just changed from the button.
		/// </summary>
		internal void HandleMouseDown(MouseEventArgs e) {
			IInteractive interactive;
			if(Container.Action != GraphicsControlAction.None) {
				if(Container.CanInteract) {
					if(e.Button == MouseButtons.Right) {
						foreach(IEntity entity in InteractiveEntities) {
							if(entity is IInteractive) {
								interactive=entity as IInteractive;
								if(interactive.EnableInteraction) {
									interactive.BeforeMousePress(this,e);
								}
							}
						}
						// The candidates are rendered for the Interaction pass and picked at the
						// cursor. Every enabled interactive entity gets BeforeMousePress and
						// AfterMousePress around the pick, not only the one that is hit.
						uint pickId=0;
						List<IEntity> candidates=RenderEntitiesForPass(GraphicsControl.RenderPass.Interaction);
						IEntity pickedEntity=PickEntityAt(candidates,e.Location,out pickId);
						foreach(IEntity entity in InteractiveEntities) {
							if(entity is IInteractive) {
								interactive=entity as IInteractive;
								if(interactive.EnableInteraction) {
									interactive.AfterMousePress(this,e);
								}
							}
						}
						// Only the candidate equal to pickedEntity gets MousePress, with the pick
						// id from PickEntityAt.
						foreach(IEntity entity in candidates) {
							if(entity is IInteractive) {
								interactive=entity as IInteractive;
								if(interactive.EnableInteraction&&entity==pickedEntity) {
									if(interactive.MousePress(this,e,pickId)) {
										return;
									}
								}
							}
						}
					}
				}
			}
			// With the accelerator on, the action is chosen from the button here. The button
			// checks in the cases below run only when UseActionAccelerator is false.
			if(Container.UseActionAccelerator) {
				Container.ChooseActionFromButton(e);
			}
			LastMousePoint.X=e.X;
			LastMousePoint.Y=e.Y;
			switch(Container.Action) {
			case GraphicsControlAction.Pan: {
				// Without the accelerator, pan starts only on the left button; any other button
				// leaves the case with no effect.
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Left)
							break;}}
				switch(CurrentViewMode) {
				// Planar view modes drive PlanarState through an anchor mode. Model and
				// first-person modes pass the press to ActiveCamera; pan sets no camera action
				// here, unlike zoom and zoom window.
				case GraphicsControlViewMode.ParallelView: case GraphicsControlViewMode.PerspectiveView: {
					PlanarState.AnchorMode=ViewportState.ViewportAnchor.Pan;
					PlanarState.MouseDown(e);
					break;}
				case GraphicsControlViewMode.ParallelModel: case GraphicsControlViewMode.PerspectiveModel: case GraphicsControlViewMode.FirstPerson: {
					ActiveCamera.MouseDown(e);
					break;}}
				break;}
			case GraphicsControlAction.Zoom: {
				// Without the accelerator, zoom starts only on the middle button.
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Middle)
							break;}}
				switch(CurrentViewMode) {
				case GraphicsControlViewMode.ParallelView: case GraphicsControlViewMode.PerspectiveView: {
					PlanarState.AnchorMode=ViewportState.ViewportAnchor.Zoom;
					PlanarState.MouseDown(e);
					break;}
				case GraphicsControlViewMode.ParallelModel: case GraphicsControlViewMode.PerspectiveModel: case GraphicsControlViewMode.FirstPerson: {
					ActiveCamera.Action=Camera.actionType.zoom;
					ActiveCamera.MouseDown(e);
					break;}}
				break;}
			case GraphicsControlAction.ZoomWindow: {
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Left)
							break;}}
				// ScreenOrigin holds the fixed corner of the zoom window and is set to the press
				// point along with LastMousePoint. FirstPerson has no case below, so in that mode
				// only this state is recorded.
				IsHighlighted=true;
				ScreenOrigin.X=e.X;
				ScreenOrigin.Y=e.Y;
				LastMousePoint.X=e.X;
				LastMousePoint.Y=e.Y;
				switch(CurrentViewMode) {
				case GraphicsControlViewMode.ParallelView: case GraphicsControlViewMode.PerspectiveView: {
					PlanarState.AnchorMode=ViewportState.ViewportAnchor.ZoomWindow;
					PlanarState.MouseDown(e);
					break;}
				case GraphicsControlViewMode.ParallelModel: case GraphicsControlViewMode.PerspectiveModel: {
					ActiveCamera.Action=Camera.actionType.zoomWindow;
					ActiveCamera.MouseDown(e);
					break;}}
				break;}
			// Rotate has no button check, so any button starts an orbit. Planar views first
			// convert the client point with ClientToViewport.
			case GraphicsControlAction.Rotate: {
				switch(CurrentViewMode) {
				case GraphicsControlViewMode.ParallelView: case GraphicsControlViewMode.PerspectiveView: {
					Orientation.BeginOrbit(ClientToViewport(e.Location));
					break;}
				case GraphicsControlViewMode.ParallelModel: case GraphicsControlViewMode.PerspectiveModel: case GraphicsControlViewMode.FirstPerson: {
					ActiveCamera.MouseDown(e);
					break;}}
				break;}
			case GraphicsControlAction.QueryCoord: {
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Left)
							break;}}
				// The visible scene is drawn by DrawVisible3DForWindowToWorld before WindowToWorld
				// converts the click. The point and hit entity are reported with the current
				// action.
				DrawVisible3DForWindowToWorld();
				IEntity hitEntity=null;
				Vector3 worldPoint=WindowToWorld(new Point(e.X,e.Y),out hitEntity);
				GraphicsControl.ActionQueryCoordEventArgs ExecuteResult=new GraphicsControl.ActionQueryCoordEventArgs(worldPoint,hitEntity,Container.Action);
				Container.OnActionPerformed(ExecuteResult);
				break;}
			case GraphicsControlAction.ResetRotationCenter: case GraphicsControlAction.QueryDistance: case GraphicsControlAction.QueryDirection: {
				// Without the accelerator, a right press clears the viewport-coordinate entities
				// and the hidden world rubber line, dropping a half-finished measurement. The
				// left-button check that follows then ends the case.
				if(!Container.UseActionAccelerator) {
					if(e.Button==MouseButtons.Right) {
						ClearEntityWithViewportCoordinateSystem();
						RemoveEntityWithWorldCoordinateSystem(RubberLineName);
					}
				}
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Left)
							break;}}
				// The context is made current before the QueryPoint pass renders candidates and
				// TryPickWorld picks among them.
				this.MakeContextCurrent();
				List<IEntity> candidates=RenderEntitiesForPass(GraphicsControl.RenderPass.QueryPoint);
				Point location=new Point(e.X,e.Y);
				Vector3 worldPoint;
				IEntity hitEntity;
				uint hitId;
				if(this.TryPickWorld(candidates,location,out worldPoint,out hitEntity,out hitId)) {
					switch(Container.Action) {
					case GraphicsControlAction.ResetRotationCenter: {
						// The event reports GetLookAt() after SetLookAt, so listeners get the
						// look-at point as the viewport stored it.
						SetLookAt(worldPoint);
						GraphicsControl.ActionResetRotateCenterEventArgs ExecuteResult2=new GraphicsControl.ActionResetRotateCenterEventArgs(GetLookAt(),Container.Action);
						Container.OnActionPerformed(ExecuteResult2);
						break;}
					case GraphicsControlAction.QueryDistance: case GraphicsControlAction.QueryDirection: {
						// The first click creates two lines with the same name. A hidden
						// world-space line, added through AddEntityWithWorldCoordinateSystem, holds the start point. A visible
						// screen-space line, added to the viewport coordinate system, shows the
						// rubber band. The second click sets the world end point, reports the
						// event, then removes both lines.
						Line rubberLine=(Line)GetEntityWithWorldCoordinateSystem(RubberLineName);
						if(rubberLine==null) {
							Line anchorLine=new Line(worldPoint,worldPoint);
							anchorLine.Name =RubberLineName;
							AddEntityWithWorldCoordinateSystem(anchorLine);
							anchorLine.Visible=false;
							Line screenLine=new Line();
							screenLine.Name =RubberLineName;
							// Viewport coordinates count Y up from the bottom, while mouse Y
							// counts down from the top. With Height 600 and a click at Y=100, the
							// line sits at Y=500.
							screenLine.startPoint=new Vector3(e.X,Height-e.Y,0.0f);
							screenLine.endPoint=new Vector3(e.X,Height-e.Y,0.0f);
							screenLine.Color=RubberLineAttribute.Color;
							screenLine.LineAttribute.Width=RubberLineAttribute.Width;
							screenLine.LineAttribute.ShowVertex=true;
							screenLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							screenLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(screenLine);
						} else {
							// The world line found by name is the hidden anchor whose start is the
							// first click. Setting its end gives the start, V2 and length sent in
							// the event.
							rubberLine.endPoint=worldPoint;
							GraphicsControl.ActionEventArgs ExecuteResult4;
							if(Container.Action==GraphicsControlAction.QueryDistance) {
								ExecuteResult4=new GraphicsControl.ActionQueryDistanceEventArgs(rubberLine.startPoint,rubberLine.V2,rubberLine.GetLength(),Container.Action);
							} else {
								ExecuteResult4=new GraphicsControl.ActionQueryDirectionEventArgs(rubberLine.startPoint,rubberLine.V2,rubberLine.GetLength(),Container.Action);
							};
							Container.OnActionPerformed(ExecuteResult4);
							// Both lines share RubberLineName, so removing both makes the next
							// click start a new measurement.
							RemoveEntityWithWorldCoordinateSystem(RubberLineName);
							RemoveEntityWithViewportCoordinateSystem(RubberLineName);
						}
						break;}}
				} else {
					// Nothing was hit, so DefaultPointCalculation supplies a point from the screen
					// position. In this branch ResetRotationCenter raises no event, and
					// QueryDirection has no case, so a miss does nothing for it.
					switch(Container.Action) {
					case GraphicsControlAction.ResetRotationCenter: {
						worldPoint=DefaultPointCalculation(new Point(e.X,e.Y));
						SetLookAt(worldPoint);
						break;}
					case GraphicsControlAction.QueryDistance: {
						Line rubberLine=(Line)GetEntityWithWorldCoordinateSystem(RubberLineName);
						worldPoint=DefaultPointCalculation(new Point(e.X,e.Y));
						if(rubberLine==null) {
							Line anchorLine=new Line(worldPoint,worldPoint);
							anchorLine.Name =RubberLineName;
							AddEntityWithWorldCoordinateSystem(anchorLine);
							anchorLine.Visible=false;
							Line screenLine=new Line();
							screenLine.Name =RubberLineName;
							screenLine.startPoint=new Vector3(e.X,Height-e.Y,0.0f);
							screenLine.endPoint=new Vector3(e.X,Height-e.Y,0.0f);
							screenLine.Color=RubberLineAttribute.Color;
							screenLine.LineAttribute.Width=RubberLineAttribute.Width;
							screenLine.LineAttribute.ShowVertex=true;
							screenLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							screenLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(screenLine);
						} else {
							rubberLine.endPoint=worldPoint;
							GraphicsControl.ActionQueryDistanceEventArgs ExecuteResult3=new GraphicsControl.ActionQueryDistanceEventArgs(rubberLine.startPoint,rubberLine.V2,rubberLine.GetLength(),Container.Action);
							Container.OnActionPerformed(ExecuteResult3);
							RemoveEntityWithWorldCoordinateSystem(RubberLineName);
							RemoveEntityWithViewportCoordinateSystem(RubberLineName);
						}
						break;}}
				}
				break;}
			case GraphicsControlAction.QueryGeneral: {
				if(!Container.UseActionAccelerator) {
					if(!Container.UseActionAccelerator) {
						if(e.Button!=MouseButtons.Left)
							break;}}
				this.MakeContextCurrent();
				List<IEntity> candidates=RenderEntitiesForPass(GraphicsControl.RenderPass.QueryGeneral);
				Point location=new Point(e.X,e.Y);
				Vector3 worldPoint;
				IEntity hitEntity;
				uint hitId;
				if(this.TryPickWorld(candidates,location,out worldPoint,out hitEntity,out hitId)) {
					// The hit entity builds its own message list from the location and the hit id,
					// cast to int.
					List<String> messages=hitEntity.Query(this,location,(int)hitId);
					GraphicsControl.ActionQueryGeneralEventArgs ExecuteResult6=new GraphicsControl.ActionQueryGeneralEventArgs(hitEntity,Container.Action);
					ExecuteResult6.MessageList=messages;
					Container.OnActionPerformed(ExecuteResult6);
				}
				break;}
			case GraphicsControlAction.SelectVisibleByPick: case GraphicsControlAction.ReSelectVisibleByPick: {
				// Pick selection runs only while HudEntities holds at least one entity.
				if(HudEntities.Count>=1) {
					this.MakeContextCurrent();
					List<IEntity> candidates=RenderEntitiesForPass(GraphicsControl.RenderPass.Selection);
					// SelectVisibleByPick clears every candidate's Picked flag first, so the
					// toggle below sets hits to true and the result is exactly the hit set.
					// ReSelect keeps earlier picks and adds hits. If A was picked and the click
					// hits B, Select gives {B} and ReSelect gives {A, B}.
					if(Container.Action==GraphicsControlAction.SelectVisibleByPick) {
						foreach(IEntity entity in candidates) {
							entity.Picked=false;
						}
					}
					List<uint> pickIds=this.ReadPickIds(new Point(e.X,e.Y),Graphics3DManifestLoader.hyd(39215));
					foreach(IEntity entity in candidates) {
						// A non-negative index means one of the read pick ids belongs to this
						// entity.
						int hitIndex=this.GetFirstHitId(pickIds,entity);
						if(hitIndex>=0) {
							if(Container.Action==GraphicsControlAction.SelectVisibleByPick) {
								entity.Picked=(entity.Picked)?false:true;
							} else {
								entity.Picked=true;
							};
						}
					}
					// The event lists every candidate whose Picked flag is now set, not only this
					// click's hits.
					List<IEntity> pickedEntities=new List<IEntity>();
					foreach(IEntity entity in candidates) {
						if(entity.Picked) {
							pickedEntities.Add(entity);
						}
					}
					GraphicsControl.ActionSelectEventArgs ExecuteResult7=new GraphicsControl.ActionSelectEventArgs(pickedEntities,Container.Action);
					Container.OnActionPerformed(ExecuteResult7);
				}
				break;}
			case GraphicsControlAction.SelectByPick: case GraphicsControlAction.SelectByWindow: case GraphicsControlAction.SelectVisibleByWindow: case GraphicsControlAction.ReSelectByPick: case GraphicsControlAction.ReSelectByWindow: case GraphicsControlAction.ReSelectVisibleByWindow: {
				// For window and pick selection, a press only turns on highlighting and records
				// the start corner; no Picked flag changes here.
				IsHighlighted=true;
				ScreenOrigin.X=e.X;
				ScreenOrigin.Y=e.Y;
				LastMousePoint.X=e.X;
				LastMousePoint.Y=e.Y;
				break;}
			case GraphicsControlAction.Draw: {
				switch(CurrentAction) {
				case GraphicsControlDrawingAction.None: {
					break;}
				case GraphicsControlDrawingAction.Points: {
					// In point mode, a left or middle press adds a point in screen coordinates. A
					// right press removes the preview and finishes the drawing through FinishDrawing.
					if(e.Button!=MouseButtons.Right) {
						// The point set is found by name or created and added. Its color, name and
						// size are reassigned on every press before the new screen point is added.
						IEntity entity=GetEntityWithViewportCoordinateSystem(DrawnPointsName);
						if(entity==null) {
							entity=new PointsWithSingleColor();
							AddEntityWithViewportCoordinateSystem(entity);
						};
						PointsWithSingleColor points=entity as PointsWithSingleColor;
						points.Color=RubberLineAttribute.VertexAttribute.Color;
						points.Name =DrawnPointsName;
						points.Size=RubberLineAttribute.VertexAttribute.Size;
						points.AddPoint(new Vector3(e.X,Height-e.Y,0));
						points.UpdateView(this);
					} else {
						// A right press removes the preview point set by its name, then
						// FinishDrawing ends the drawing.
						RemoveEntityWithViewportCoordinateSystem(PointsPreviewName);
						IEntity result=FinishDrawing();
					}
					break;}
				case GraphicsControlDrawingAction.Line: {
					// The first press stores the start vertex, and the second adds the end vertex
					// and calls FinishDrawing. The rubber line is looked up here, never created,
					// so it must already be in the viewport collection when a Line drawing starts.
					Vector3 point=PickPoint(new Point(e.X,e.Y));
					if(PolylineLayer.nVertex<1) {
						PolylineLayer.Color=RubberLineAttribute.Color;
						PolylineLayer.Width=RubberLineAttribute.Width;
						PolylineLayer.AddVertex(point);
						Line rubberLine=(Line)GetEntityWithViewportCoordinateSystem(RubberLineName);
						// The world vertex is projected to the window, then Y is flipped and Z
						// zeroed so the line starts in the viewport's screen plane.
						rubberLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[0]);
						rubberLine.startPoint.Y=Height-rubberLine.startPoint.Y;
						rubberLine.startPoint.Z=0.0f;
					} else {
						PolylineLayer.AddVertex(point);
						IEntity result=FinishDrawing();
					}
					break;}
				case GraphicsControlDrawingAction.Circle: {
					// The first press takes worldPoints[0] as the first vertex and worldPoints[2]
					// as CircleCenter. Any earlier CircleLayer is removed from AllEntities and
					// replaced by a new circle drawn in the rubber line's color. A later press
					// calls FinishDrawing.
					Vector3[] worldPoints=WindowToWorldWithDrawingVisible3D(new Point(e.X,e.Y));
					if(PolylineLayer.nVertex<1) {
						PolylineLayer.AddVertex(worldPoints[0]);
						Line rubberLine=(Line)GetEntityWithViewportCoordinateSystem(RubberLineName);
						rubberLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[0]);
						rubberLine.startPoint.Y=Height-rubberLine.startPoint.Y;
						rubberLine.startPoint.Z=0.0f;
						CircleCenter=worldPoints[2];
						bool removed=AllEntities.Remove(CircleLayer);
						CircleLayer=new Circle(worldPoints[0],Graphics3DManifestLoader.xgh(39295),CircleCenter,rubberLine.Color);
						AllEntities.Add(CircleLayer);
						CircleLayer.ChordalError=0.01f;
						CircleLayer.UpdateView(this);
					} else {
						IEntity result=FinishDrawing();
					}
					break;}
				case GraphicsControlDrawingAction.Triangle: {
					// Each non-right press adds a picked vertex and refreshes the open outline.
					// The first rubber line runs from the first vertex to the cursor and the
					// trailing one from the last vertex, closing the shape on screen. A right
					// press ends through FinishDrawing.
					if(e.Button!=MouseButtons.Right) {
						Vector3 point=PickPoint(new Point(e.X,e.Y));
						PolylineLayer.AddVertex(point);
						PolylineLayer.LineAttributes.ShowVertex=true;
						PolylineLayer.LineAttributes.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
						PolylineLayer.LineAttributes.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
						PolylineLayer.Color=RubberLineAttribute.Color;
						PolylineLayer.LineAttributes.Width=RubberLineAttribute.Width;
						PolylineLayer.Closed=false;
						PolylineLayer.UpdateView(this);
						Line firstLine=(Line)GetEntityWithViewportCoordinateSystem(RubberLineName);
						Line lastLine=(Line)GetEntityWithViewportCoordinateSystem(TrailingRubberLineName);
						if(firstLine==null) {
							firstLine=new Line();
							firstLine.Name =RubberLineName;
							firstLine.Color=RubberLineAttribute.Color;
							firstLine.LineAttribute.Width=RubberLineAttribute.Width;
							firstLine.LineAttribute.ShowVertex=true;
							firstLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							firstLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(firstLine);
						}
						if(lastLine==null) {
							lastLine=new Line();
							lastLine.Name =TrailingRubberLineName;
							lastLine.Color=RubberLineAttribute.Color;
							lastLine.LineAttribute.Width=RubberLineAttribute.Width;
							lastLine.LineAttribute.ShowVertex=true;
							lastLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							lastLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(lastLine);
						}
						firstLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[0]);
						firstLine.startPoint.Y=Height-firstLine.startPoint.Y;
						firstLine.startPoint.Z=0.0f;
						lastLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[PolylineLayer.nVertex-1]);
						lastLine.startPoint.Y=Height-lastLine.startPoint.Y;
						lastLine.startPoint.Z=0.0f;
						firstLine.endPoint=new Vector3(e.X,Height-e.Y,0.0f);
						lastLine.endPoint=firstLine.endPoint;
						firstLine.UpdateView(this);
						lastLine.UpdateView(this);
						// On the third vertex the triangle is reported, the layer and both rubber
						// lines are cleared, and the action, accelerator and cursor are reset. The
						// next press then does nothing until a new action is set.
						if(PolylineLayer.nVertex==3) {
							Triangle triangle=new Triangle(PolylineLayer.Vertices[0],PolylineLayer.Vertices[1],PolylineLayer.Vertices[2]);
							GraphicsControl.ActionDrawEventArgs ExecuteResult8=new GraphicsControl.ActionDrawEventArgs(triangle,Container.Action);
							Container.OnActionPerformed(ExecuteResult8);
							PolylineLayer.Clear();
							RemoveEntityWithViewportCoordinateSystem(RubberLineName);
							RemoveEntityWithViewportCoordinateSystem(TrailingRubberLineName);
							Container.Action=GraphicsControlAction.None;
							Container.UseActionAccelerator=false;
							Container.Cursor=Cursors.Arrow;
						}
					} else {
						IEntity result=FinishDrawing();
					}
					break;}
				// Works like the triangle case without the three-vertex limit. Closed stays false
				// while editing, and the first rubber line shows the closing edge until a right
				// press calls FinishDrawing.
				case GraphicsControlDrawingAction.ClosedPolyline: {
					if(e.Button!=MouseButtons.Right) {
						Vector3 point=PickPoint(new Point(e.X,e.Y));
						PolylineLayer.AddVertex(point);
						PolylineLayer.LineAttributes.ShowVertex=true;
						PolylineLayer.LineAttributes.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
						PolylineLayer.LineAttributes.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
						PolylineLayer.Color=RubberLineAttribute.Color;
						PolylineLayer.LineAttributes.Width=RubberLineAttribute.Width;
						PolylineLayer.Closed=false;
						PolylineLayer.UpdateView(this);
						Line firstLine=(Line)GetEntityWithViewportCoordinateSystem(RubberLineName);
						Line lastLine=(Line)GetEntityWithViewportCoordinateSystem(TrailingRubberLineName);
						if(firstLine==null) {
							firstLine=new Line();
							firstLine.Name =RubberLineName;
							firstLine.Color=RubberLineAttribute.Color;
							firstLine.LineAttribute.Width=RubberLineAttribute.Width;
							firstLine.LineAttribute.ShowVertex=true;
							firstLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							firstLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(firstLine);
						}
						if(lastLine==null) {
							lastLine=new Line();
							lastLine.Name =TrailingRubberLineName;
							lastLine.Color=RubberLineAttribute.Color;
							lastLine.LineAttribute.Width=RubberLineAttribute.Width;
							lastLine.LineAttribute.ShowVertex=true;
							lastLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							lastLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(lastLine);
						}
						firstLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[0]);
						firstLine.startPoint.Y=Height-firstLine.startPoint.Y;
						firstLine.startPoint.Z=0.0f;
						lastLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[PolylineLayer.nVertex-1]);
						lastLine.startPoint.Y=Height-lastLine.startPoint.Y;
						lastLine.startPoint.Z=0.0f;
						firstLine.endPoint=new Vector3(e.X,Height-e.Y,0.0f);
						lastLine.endPoint=firstLine.endPoint;
						firstLine.UpdateView(this);
						lastLine.UpdateView(this);
					} else {
						IEntity result=FinishDrawing();
					}
					break;}
				// Only the trailing rubber line is kept, from the last vertex to the cursor,
				// because an open polyline has no closing edge.
				case GraphicsControlDrawingAction.OpenPolyline: {
					if(e.Button!=MouseButtons.Right) {
						Vector3 point=PickPoint(new Point(e.X,e.Y));
						PolylineLayer.AddVertex(point);
						PolylineLayer.LineAttributes.ShowVertex=true;
						PolylineLayer.LineAttributes.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
						PolylineLayer.LineAttributes.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
						PolylineLayer.Color=RubberLineAttribute.Color;
						PolylineLayer.LineAttributes.Width=RubberLineAttribute.Width;
						PolylineLayer.Closed=false;
						PolylineLayer.UpdateView(this);
						Line lastLine=(Line)GetEntityWithViewportCoordinateSystem(TrailingRubberLineName);
						if(lastLine==null) {
							lastLine=new Line();
							lastLine.Name =TrailingRubberLineName;
							lastLine.Color=RubberLineAttribute.Color;
							lastLine.LineAttribute.Width=RubberLineAttribute.Width;
							lastLine.LineAttribute.ShowVertex=true;
							lastLine.LineAttribute.VertexAttribute.Color=RubberLineAttribute.VertexAttribute.Color;
							lastLine.LineAttribute.VertexAttribute.Size=RubberLineAttribute.VertexAttribute.Size;
							AddEntityWithViewportCoordinateSystem(lastLine);
						}
						lastLine.startPoint=GLRender.ProjectToWindow(this,PolylineLayer.Vertices[PolylineLayer.nVertex-1]);
						lastLine.startPoint.Y=Height-lastLine.startPoint.Y;
						lastLine.startPoint.Z=0.0f;
						lastLine.endPoint=new Vector3(e.X,Height-e.Y,0.0f);
						lastLine.UpdateView(this);
					} else {
						IEntity result=FinishDrawing();
					}
					break;}}
				break;}
			case GraphicsControlAction.None: break;}
			// A repaint is requested after every press unless an interactive entity consumed it
			// above.
			Container.Invalidate();
		}

		/// <summary>
		/// Creates the worker and wires its three handlers, then builds a hidden progress bar bound
		/// to it. ExecuteBackgroundWork uses both RenderWorker and LoadProgress, so this must run
		/// first.
		/// </summary>
		internal void InitializeBackgroundWorker() {
			RenderWorker=new BackgroundWorker();
			RenderWorker.WorkerReportsProgress=Graphics3DManifestLoader.hyd(39471)!=0;
			RenderWorker.WorkerSupportsCancellation=Graphics3DManifestLoader.hyd(39475)!=0;
			RenderWorker.DoWork+=new DoWorkEventHandler(OnWorkDoWork);
			RenderWorker.ProgressChanged+=new ProgressChangedEventHandler(OnWorkProgressChanged);
			RenderWorker.RunWorkerCompleted+=new RunWorkerCompletedEventHandler(OnWorkCompleted);
			LoadProgress=new Fenrivia.Graphics3D.Entities.ProgressBar();
			LoadProgress.worker=RenderWorker;
			LoadProgress.Height=Graphics3DManifestLoader.xgh(39479);
			LoadProgress.Width=Graphics3DManifestLoader.xgh(39483);
			LoadProgress.Left=Graphics3DManifestLoader.xgh(39487);
			LoadProgress.Bottom=Graphics3DManifestLoader.xgh(39491);
			LoadProgress.Visible=false;
		}

		/// <summary>
		/// BackgroundWorker runs DoWork on a thread-pool thread. The callback receives LoadProgress
		/// with the DoWorkEventArgs attached, and the bar is hidden once the callback returns.
		/// </summary>
		internal void OnWorkDoWork(object sender,DoWorkEventArgs args) {
			LoadProgress.doWorkArgs=args;
			RenderStartCallback(LoadProgress);
			LoadProgress.Visible=false;
		}

		/// <summary>
		/// Only requests a repaint so the progress bar is redrawn; the reported percentage is not
		/// read here.
		/// </summary>
		internal void OnWorkProgressChanged(object sender,ProgressChangedEventArgs args) {
			if(LoadProgress!=null) {
				Container.Invalidate();
			}
		}

		/// <summary>
		/// CompletedCallback is optional and receives LoadProgress with the completion args.
		/// Clearing RenderStartCallback afterwards is what lets ExecuteBackgroundWork accept the
		/// next job.
		/// </summary>
		internal void OnWorkCompleted(object sender,RunWorkerCompletedEventArgs args) {
			LoadProgress.completedArgs=args;
			if(CompletedCallback!=null) {
				CompletedCallback(LoadProgress);
			}
			LoadProgress.currentValue=100;
			RenderStartCallback=null;
			CompletedCallback=null;
			LoadProgress.Visible=false;
			Container.Invalidate();
		}

		/// <summary>
		/// 在后台执行耗时操作
		/// </summary>
		/// <param name="method">后台任务的委托方法</param>
		public void ExecuteBackgroundWork(ExecuteMethodCallback method) {
			// A stored callback means a job is pending or running. A new request is dropped, not
			// queued.
			if(RenderStartCallback!=null) {
				return;
			}
			RenderStartCallback=method;
			if(RenderWorker.IsBusy==false) {
				// The progress bar is shown and a repaint requested before the worker starts, so
				// the bar can appear while the job runs.
				LoadProgress.Visible=true;
				Container.Invalidate();
				RenderWorker.RunWorkerAsync();
			}
		}
	}
}
