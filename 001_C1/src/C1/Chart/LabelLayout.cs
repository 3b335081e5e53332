/*
 * Places chart labels near their anchors by running a force simulation. Each label gets a pinned
 * anchor node and a free label node tied to it by a link, and a collide force pushes the boxes
 * apart. Positions are taken relative to the center of the bounds during the run, and the settled
 * positions are written back as new bounds and label locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
	internal class LabelLayout
	{
		public void PlaceLabels(IRenderEngine engine, List<LabelPlacement> labels, _Rect bounds, int maxLabels = 100)
		{
			// The argument overwrites the stored setting, so later reads of MaxLabels see this
			// call's value. Labels past count are not simulated.
			this.LayoutSettings.MaxLabels = maxLabels;
			int count = Math.Min(labels.Count, this.LayoutSettings.MaxLabels);
			_Point center = new _Point(bounds.Left + 0.5 * bounds.Width, bounds.Top + 0.5 * bounds.Height);
			List<SimNode> list = new List<SimNode>();
			for (int i = 0; i < count; i++)
			{
				_Point anchor = labels[i].Anchor;
				anchor.X -= center.X;
				anchor.Y -= center.Y;
				// Nodes 0 to count-1 are the anchors, pinned through FixedX and FixedY at the
				// anchor's offset from the center, with a small fixed size.
				list.Add(new SimNode
				{
					Weight = 6.0,
					HalfWidth = 6.0,
					HalfHeight = 6.0,
					Index = i,
					FixedX = anchor.X,
					FixedY = anchor.Y
				});
			}
			for (int j = 0; j < count; j++)
			{
				_Point labelAnchor = labels[j].Anchor;
				labelAnchor.X -= center.X;
				labelAnchor.Y -= center.Y;
				SimNode labelNode = new SimNode
				{
					Weight = (double)this.LayoutSettings.LabelWeight,
					Index = j + count,
					OffsetX = labelAnchor.X,
					OffsetY = labelAnchor.Y,
					FixedX = double.NaN,
					FixedY = double.NaN,
					Payload = labels[j].Tag
				};
				// Bounds must have a value for every simulated label. A 100 by 20 box gives a half
				// width of about 46 (1.3 times √2/4 of the width) and a half height of about 7.1,
				// and the weight becomes the larger of the two.
				_Rect value = labels[j].Bounds.Value;
				labelNode.HalfWidth = (1.3 * value.Width * Math.Sqrt(2.0)) / 4.0;
				labelNode.HalfHeight = (value.Height * Math.Sqrt(2.0)) / 4.0;
				labelNode.Weight = Math.Max(labelNode.HalfWidth, labelNode.HalfHeight);
				list.Add(labelNode);
			}
			List<ISegment> links = new List<ISegment>();
			// Link k joins label node k+count to anchor node k, so both halves of the node list
			// must stay in the same label order.
			for (int k = 0; k < count; k++)
			{
				SimLink item = new SimLink
				{
					Start = list[k + count],
					End = list[k]
				};
				links.Add(item);
			}
			this.CreateSimulation(list, links, bounds).Run();
			for (int l = 0; l < count; l++)
			{
				SimNode placed = list[l + count];
				_Point location = new _Point(placed.OffsetX + center.X, placed.OffsetY + center.Y);
				_Rect labelBounds = labels[l].Bounds.Value;
				double halfWidth = 0.5 * labelBounds.Width;
				double halfHeight = 0.5 * labelBounds.Height;
				labels[l].Bounds = new _Rect(location.X - halfWidth, location.Y - halfHeight, labelBounds.Width, labelBounds.Height);
				// LabelLocation moves back from the box center toward the anchor by the half sizes
				// along the anchor-to-label angle.
				double radians = Math.Atan2(location.Y - labels[l].Anchor.Y, location.X - labels[l].Anchor.X);
				location.X -= halfWidth * Math.Cos(radians);
				location.Y -= halfHeight * Math.Sin(radians);
				labels[l].LabelLocation = location;
			}
			if (labels.Count > count)
			{
				// Labels beyond the limit are left with null bounds.
				for (int m = count; m < labels.Count; m++)
				{
					LabelPlacement placement = labels[m];
					placement.Bounds = null;
				}
			}
		}

		protected virtual ForceSimulation CreateSimulation(List<SimNode> nodes, List<ISegment> links, _Rect rect)
		{
			// Anchors come first and then labels, so half the node count is the number of labels.
			int npts = nodes.Count / 2;
			ForceSimulation simulation = new ForceSimulation(nodes);
			simulation.SetForce("link", new LinkForce(links).SetDistanceFunc(delegate (ISegment l, int i, IList<ISegment> ls)
			{
				return this.LayoutSettings.LinkDistance;
			}).SetStrengthFunc(delegate (ISegment l, int i, IList<ISegment> ls)
			{
				return this.LayoutSettings.LinkStrength;
			})).SetVelocityDecay(0.2).SetForce("collide", new CollideForce().SetStrength(this.LayoutSettings.CollisionStrength).SetIterations(this.LayoutSettings.CollisionIterations));
			if (this.LayoutSettings.PositionStrengthX != 0.0)
			{
				// The strength scales inversely with the width: PositionStrengthX 1 on a rect 400
				// wide gives -0.125.
				simulation.SetForce("x", new PositionXForce(null).SetStrength(delegate (SimNode l, int i, IList<SimNode> ls)
				{
					return -50.0 * this.LayoutSettings.PositionStrengthX / rect.Width;
				}).SetTargetX(delegate (SimNode l, int i, IList<SimNode> ls)
				{
					// Indices above npts map to the anchor node of the same label, with the target
					// shifted by half the rect width. Lower indices target 0.
					return (i > npts) ? (nodes[i - npts].FixedX - 0.5 * rect.Width) : 0.0;
				}));
			}
			if (this.LayoutSettings.PositionStrengthY != 0.0)
			{
				simulation.SetForce("y", new PositionYForce(null).SetStrength(delegate (SimNode l, int i, IList<SimNode> ls)
				{
					return -50.0 * this.LayoutSettings.PositionStrengthY / rect.Height;
				}).SetTargetY(delegate (SimNode l, int i, IList<SimNode> ls)
				{
					return (i > npts) ? (nodes[i - npts].FixedY - 0.5 * rect.Height) : 0.0;
				}));
			}
			return simulation;
		}

		protected LabelLayoutOptions LayoutSettings = new LabelLayoutOptions();
	}
}
