/*
 * Computes a layout for a set of displays after one of them has moved, so that active displays
 * touch edges without overlapping. ArrangeDisplays turns each DMInfo into a DisplayNode, runs a
 * fresh DisplayArrCalc instance over them, and copies the resulting positions into new DMInfo
 * records. That instance first sets disabled displays aside and swaps width and height for rotated
 * ones. It then resolves overlaps and gaps around the moved display, snaps it to nearby edges, and
 * repairs every other display and any detached groups. Finally it shifts everything so the primary
 * sits at the origin and appends disabled displays to the right. All helpers share the dispNodes
 * list and each node's Visited flag and connection list, so FindConnectedDisplays must rebuild the
 * connections before anything walks them.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using System.Drawing;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime.DisplayArrangement
{
    /// <summary>
    /// Display arangement calculator class
    /// </summary>
    public sealed class DisplayArrCalc
    {
        /// <summary>
        /// Static, so concurrent ArrangeDisplays calls run one at a time; the instance fields below
        /// belong to the single DisplayArrCalc object created for each call.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Working set of active displays; ArrangeDisplaysP points it at the caller's list, so
        /// removals and additions made here change that list too.
        /// </summary>
        private List<DisplayNode> dispNodes;
        private DisplayNode primaryDisplay;
        private DisplayNode pivotNode;
        /// <summary>
        /// Largest edge misalignment, in the same units as positions, that SnapConnectedDisplay
        /// will close: a misalignment of 140 snaps, 141 does not.
        /// </summary>
        int SNAP_THRESHOLD = 140;

        /// <summary>
        /// Private: instances exist only inside ArrangeDisplays, one per call.
        /// </summary>
        private DisplayArrCalc()
        {
            dispNodes = new List<DisplayNode>();
        }

        /// <summary>
        /// Arrange displays and finds the position of the display device. 
        /// </summary>
        /// <param name="displayModeInfos">List of device mode information</param>
        /// <returns>Arranged device list</returns>
        public static List<DMInfo> ArrangeDisplays(List<DMInfo> displayModeInfos)
        {
            List<DMInfo> toReturn = null;

            try
            {
                lock (lockObject)
                {
                    toReturn = new List<DMInfo>();
                    List<DisplayNode> newDispNodes = new List<DisplayNode>();
                    
                    DisplayNode movedNode = null;
                    DisplayNode primNode = null;

                    // Add the current mode info of the devices in the displayNodes
                    for (int dispCntr = 0; dispCntr < displayModeInfos.Count; dispCntr++)
                    {
                        // Create a temporary list for arranged devices
                        DMInfo dispMInfo = displayModeInfos[dispCntr];
                        DisplayNode node = new DisplayNode();
                        node.Resolution = new Point(dispMInfo.ModeInfo.XRes, dispMInfo.ModeInfo.YRes);
                        node.DeviceLocation = new Point(dispMInfo.ModeInfo.XPos, dispMInfo.ModeInfo.YPos);
                        node.Orientation = dispMInfo.ModeInfo.Orientation;
                        node.Active = dispMInfo.IsActive;
                        node.Present = dispMInfo.IsPresent;
                        // The DEMAdapterIndex becomes the node id, which later decides primary
                        // status in the output and the order in which disabled displays are
                        // placed.
                        node.id = dispMInfo.DEMAdapterIndex;
                        node.MapInfo.CloneInfo(dispMInfo.MapInfo);

                        // If several inputs are both changed and active, the last one in the list
                        // wins; a changed but inactive display never becomes the pivot.
                        if (dispMInfo.HasChanged && dispMInfo.IsActive)
                            movedNode = node;

                        // The last primary in the list is kept; with no primary input primNode
                        // stays null, NormalizeToPrimary then throws, and the catch below returns
                        // an empty list.
                        if (dispMInfo.IsPrimary)
                            primNode = node;

                        node.ModeInfo = dispMInfo.ModeInfo;
                        newDispNodes.Add(node);
                    }

                    // With no changed active display the primary becomes the pivot, so arranging
                    // starts from the primary's position.
                    if (movedNode == null)
                        movedNode = primNode;

                    DisplayArrCalc displayArr = new DisplayArrCalc();
                    //Calculate the displays positioning
                    displayArr.ArrangeDisplaysP(movedNode, ref newDispNodes, primNode);

                    //Setting back the position value
                    for (int dispCntr = 0; dispCntr < newDispNodes.Count; dispCntr++)
                    {
                        DisplayNode dispNode = newDispNodes[dispCntr];
                        ModeInfo mInfo = dispNode.ModeInfo;
                        mInfo.XPos = dispNode.DeviceLocation.X;
                        mInfo.YPos = dispNode.DeviceLocation.Y;
                        dispNode.ModeInfo = mInfo;
                        // Primary status is recomputed by comparing ids, so any entry whose id
                        // equals the primary's id is flagged primary.
                        DMInfo dmInfo = new DMInfo(dispNode.id, dispNode.OSAdapterIndex, dispNode.Present, dispNode.Active, dispNode.id == primNode.id, dispNode.ModeInfo, dispNode.MapInfo, false);
                        toReturn.Add(dmInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown; the caller receives whatever entries
                // were added before the failure, possibly an empty list.
                LogMessages.Exception(ex);
            }
            return toReturn;
        }

        /// <summary>
        /// Runs the arrangement steps in a fixed order on the caller's list; the layout work
        /// touches only active displays, and positions are made relative to the primary only after
        /// all moves are done.
        /// </summary>
        private void ArrangeDisplaysP(DisplayNode movedNode, ref List<DisplayNode> displayNodes, DisplayNode primary)
        {
            dispNodes = displayNodes;
            primaryDisplay = primary;
            pivotNode = movedNode;

            // Remove the disabled displays from the dispNodes
            List<DisplayNode> disabledList = RemoveDisabledDisplays();
            
            // From here on Resolution holds the on-screen width and height of rotated displays,
            // which every bounds test below relies on.
            SwapRotatedDispResolutions(); 

            // Atleast 2 displays are required to arrange
            if (dispNodes.Count > 1) 
            {
                // Find the target for the displays depends of the order.
                FindTarget(movedNode);

                // Snap the connected display
                SnapConnectedDisplay(movedNode);

                // Check whether the arranged display is valid
                VerifyValidArrangement();
            }

            // Move with respect to the primary
            NormalizeToPrimary();

            // Adding the disabled display back in the list
            if (disabledList.Count > 0)
                AddDisabledDisplays(disabledList);

            // Swaps again for every node now in the list, giving active rotated displays back
            // their reported width and height before ArrangeDisplays copies the results out.
            SwapRotatedDispResolutions(); 
        }

        private bool IsAllDisplayNodesValid(ref List<DisplayNode> displayNodes)
        {
            dispNodes = displayNodes;
            bool allValid = true;
            
            // Check all the displays are connected and no overlapping
            foreach (DisplayNode node in dispNodes)
            {
                if (IsDisplayNodeValid(node) == false)
                {
                    allValid = false;
                    break;
                }
            }

            List<List<DisplayNode>> unconnGroups = new List<List<DisplayNode>>();

            return (allValid && !UnconnectedGroups(ref unconnGroups));
        }

        /// <summary>
        /// Computes the bounding box of all nodes as extreme left, top, right and bottom
        /// coordinates, and needs at least one node because it starts from nodes[0]. Example: (0,0)
        /// 1920x1080 and (1920,0) 1280x1024 give minX 0, maxX 3200, minY 0, maxY 1080.
        /// </summary>
        private void GetDisplayMinMaxXY(List<DisplayNode> nodes, ref int maxX, ref int minX, ref int maxY, ref int minY)
        {
            DisplayNode node = nodes[0];
            maxX = node.DeviceLocation.X + node.Resolution.X;
            minX = node.DeviceLocation.X;
            maxY = node.DeviceLocation.Y + node.Resolution.Y;
            minY = node.DeviceLocation.Y;

            DisplayNode toCheck = null;
            for (int i = 0; i < nodes.Count; i++)
            {
                toCheck = nodes[i];
                if (maxX < toCheck.DeviceLocation.X + toCheck.Resolution.X)
                    maxX = toCheck.DeviceLocation.X + toCheck.Resolution.X;
                

                if (minX > toCheck.DeviceLocation.X)
                    minX = toCheck.DeviceLocation.X;

                if (maxY < toCheck.DeviceLocation.Y + toCheck.Resolution.Y)
                    maxY = toCheck.DeviceLocation.Y + toCheck.Resolution.Y;

                if (minY > toCheck.DeviceLocation.Y)
                    minY = toCheck.DeviceLocation.Y;
            }
        }

        /// <summary>
        /// Repairs every active display in three passes: it fixes each node's overlaps and gaps,
        /// then pushes any still-invalid display outside the bounding box and fixes it again, then
        /// joins groups that touch each other nowhere.
        /// </summary>
        private void VerifyValidArrangement()
        {
            // Find all the displays target
            foreach (DisplayNode thisNode in dispNodes)
            {
                // Each call may move other displays, so later nodes are tested against positions
                // that earlier calls have already changed.
                FindTarget(thisNode);
            }

            // Move all the outside displays inside
            foreach (DisplayNode thisNode in dispNodes)
            {
                // A node is still invalid if it overlaps another or touches none; placing it
                // outside the bounding box of all displays removes any overlap before FindTarget
                // attaches it to its nearest neighbour.
                if (IsDisplayNodeValid(thisNode) == false)
                {
                   MoveDisplayOutside(thisNode);
                   FindTarget(thisNode);
                }
            }

            // Again verify the arrangement is valid arrangement
            List<List<DisplayNode>> unconnGroups = new List<List<DisplayNode>>();
            // Single nodes can each touch a neighbour yet still form separate islands, and only
            // this graph search detects that.
            if (UnconnectedGroups(ref unconnGroups))
                FixUnConnectedGroups(ref unconnGroups);
        }

        /// <summary>
        /// Moves a node to just outside the bounding box of all displays, across the box edge it is
        /// nearest to, and keeps its other coordinate. Example: box x 0..3200, y 0..1080 and a node
        /// at x 100..1380, y 0..1080 give xLeft 100, yTop 0 and yBottom 0; minYOffset 0 beats
        /// minXOffset -100, and yTop 0 puts the node at y -1080, above the box.
        /// </summary>
        private void MoveDisplayOutside(DisplayNode toMove)
        {
            int maxX = 0;
            int minX = 0;
            int maxY = 0;
            int minY = 0;
            GetDisplayMinMaxXY(dispNodes, ref maxX, ref minX, ref maxY, ref minY);

            // The box includes the node being moved, so every distance below is zero or positive.
            Rectangle rect = new Rectangle(minX, minY, (maxX - minX), (maxY - minY));

            int xLeft = toMove.DeviceBounds.Left - rect.Left;
            int xRight = rect.Right - toMove.DeviceBounds.Right;
            int yTop = toMove.DeviceBounds.Top - rect.Top;
            int yBottom = rect.Bottom - toMove.DeviceBounds.Bottom;

            // Negative means the left edge is nearer and positive means the right edge is; on a
            // tie the right distance is chosen.
            int minXOffset = ((xLeft < xRight) ? (-xLeft) : (xRight));
            int minYOffset = ((yTop < yBottom) ? (-yTop) : (yBottom));

            // The axis with the smaller distance wins, and x wins ties.
            if (Math.Abs(minXOffset) <= Math.Abs(minYOffset))
            {
                // The zero checks cover a node flush with a box edge, where the offset is zero and
                // its sign alone cannot pick a side.
                if (minXOffset < 0 || xLeft == 0)
                    toMove.DeviceLocation = new Point(rect.Left - toMove.Resolution.X, toMove.DeviceLocation.Y);
                else if (minXOffset > 0 || xRight == 0)
                    toMove.DeviceLocation = new Point(rect.Right, toMove.DeviceLocation.Y);
            }
            else
            {
                if (minYOffset < 0 || yTop == 0)
                    toMove.DeviceLocation = new Point(toMove.DeviceLocation.X, rect.Top - toMove.Resolution.Y);
                else if (minYOffset > 0 || yBottom == 0)
                    toMove.DeviceLocation = new Point(toMove.DeviceLocation.X, rect.Bottom);
            }

        }

        /// <summary>
        /// Leaves a node alone when it touches at least one other display without overlapping any.
        /// Otherwise it rebuilds the connection graph and then either pushes the overlapped
        /// displays off the node or, if the node merely touches nothing, moves the node to its
        /// nearest display. Exceptions are logged and not rethrown.
        /// </summary>
        private void FindTarget(DisplayNode toPlace)
        {
            try
            {
                bool intersect = false;
                bool connected = false;

                Rectangle newRect = new Rectangle(toPlace.DeviceLocation.X, toPlace.DeviceLocation.Y,
                                                  toPlace.Resolution.X, toPlace.Resolution.Y);

                List<DisplayNode> list = IsPositionValid(toPlace, newRect, ref intersect, ref connected);

                if (!intersect && connected)
                    return;

                // FixIntersectedDisplays moves connected chains together, so the connection lists
                // must reflect current positions first.
                FindConnectedDisplays();

                // Overlap is handled first; a node that overlaps others is not also moved for
                // being unconnected in the same call.
                if (intersect)
                    FixIntersectedDisplays(newRect, list);
                else if (!connected)
                    FixUnConnectedDisplay(toPlace, newRect);

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Clears the marks used by the graph walks; a walk started without this skips nodes still
        /// marked from earlier.
        /// </summary>
        private void ResetVisitedFlag()
        {
            // Resets the visited flag for all the nodes
            foreach (DisplayNode node in dispNodes)
                node.Visited = false;//reset
        }

        /// <summary>
        /// Rebuilds every node's connection list from scratch by testing all ordered pairs with
        /// Connected and clears Visited along the way; Connected gives the same answer in either
        /// order, so each touching pair ends up in both nodes' lists.
        /// </summary>
        private void FindConnectedDisplays()
        {
            try
            {
                Rectangle toMove;
                for (int dispCntr = 0; dispCntr < dispNodes.Count; dispCntr++)
                {
                    DisplayNode node = dispNodes[dispCntr];
                    node.UnresgisterAllConnectDisplays();
                    node.Visited = false;
                    toMove = node.DeviceBounds;

                    for (int cntr = 0; cntr < dispNodes.Count; cntr++)
                    {
                        if (cntr == dispCntr)
                            continue;
                        DisplayNode tNode = dispNodes[cntr];
                        if (Connected(toMove, tNode.DeviceBounds))
                            node.RegisterConnectedDisplay(tNode);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Moves a node that touches nothing toward the display whose centre is nearest to its own.
        /// </summary>
        private void FixUnConnectedDisplay(DisplayNode toPlace, Rectangle newRect)
        {
            double nearDistance = 0d;
            DisplayNode nearestNode = FindNearestDisplay(toPlace, newRect, ref dispNodes, ref nearDistance);

            MoveDisplayToDisplay(toPlace, newRect, nearestNode);
        }

        /// <summary>
        /// Closes the gap between a node and a target on each axis where they are apart, so their
        /// edges meet, then pushes away any displays the node now overlaps. Example: a node at
        /// (2000,0) 1280x1024 and a target at (0,0) 1920x1080 give mooveX -80 and mooveY 0, leaving
        /// the node at x 1920, touching the target.
        /// </summary>
        private void MoveDisplayToDisplay(DisplayNode toPlace, Rectangle newRect, DisplayNode nearestNode)
        {
            int mooveX = 0;
            int mooveY = 0;
            
            Rectangle nBounds = nearestNode.DeviceBounds;
            Rectangle toMove = newRect;
            Rectangle Target = nBounds;
            bool reverseOffset = false;

            // The gap arithmetic is written for moving the smaller rectangle; when the node is the
            // larger one the roles swap and the offsets are negated, so the node itself still
            // moves.
            if ((toMove.Width * toMove.Height) > (Target.Width * Target.Height))
            {
                reverseOffset = true;
                Rectangle temp = toMove;
                toMove = Target;
                Target = temp;
            }

            // Rectangles already overlapping on an axis produce no move on that axis; a gap on
            // both axes moves the node diagonally until the corners meet, which Connected counts
            // as touching.
            if (toMove.Left > Target.Right)
                mooveX = -(toMove.Left - Target.Right);
            else if (toMove.Right < Target.Left)
                mooveX = Target.Left - toMove.Right;

            if (toMove.Top > Target.Bottom)
                mooveY = -(toMove.Top - Target.Bottom);
            else if (toMove.Bottom < Target.Top)
                mooveY = Target.Top - toMove.Bottom;

            if (reverseOffset)
            {
                mooveX = -mooveX;
                mooveY = -mooveY;
            }

            toPlace.MoveDeviceLocation(mooveX, mooveY);

            Rectangle newPlace = new Rectangle(toPlace.DeviceLocation.X, toPlace.DeviceLocation.Y,
                                                  toPlace.Resolution.X, toPlace.Resolution.Y);
            bool intersect = false;
            bool connected = false;
            List<DisplayNode> list = IsPositionValid(toPlace, newPlace, ref intersect, ref connected);

            // Displays hit by the move are pushed off the node, not the other way round.
            if (intersect)
                FixIntersectedDisplays(newPlace, list);
        }

        /// <summary>
        /// Keeps the first group as the anchor and attaches every other display to it one at a
        /// time, each round picking the unattached display whose nearest anchored display is
        /// closest. Each chosen display moves on its own; its former group mates are attached in
        /// later rounds.
        /// </summary>
        private void FixUnConnectedGroups(ref List<List<DisplayNode>> graphs)
        {
            int index = 0;
            int j = 0;
            List<DisplayNode> connectedGroup = new List<DisplayNode>(graphs[index]);
            List<DisplayNode> unConnectedGroup = new List<DisplayNode>();
            graphs.RemoveAt(index);

            // Create the list for the un connected group

            foreach (List<DisplayNode> list in graphs)
                foreach (DisplayNode node in list)
                    unConnectedGroup.Add(node);

            DisplayNode first = null;
            DisplayNode second = null;
            DisplayNode nearest = null;

            double nearDistance = 0d;
            double near = 0d;
            bool firsttime = true;

            index = 0;
            j = 0;

            while (unConnectedGroup.Count > 0)
            {
                index = 0;
                j = 0;
                firsttime = true;

                foreach (DisplayNode node in unConnectedGroup)
                {
                    // These are squared centre distances, which rank candidates the same way real
                    // distances would.
                    nearest = FindNearestDisplay(node, node.DeviceBounds, ref connectedGroup, ref nearDistance);

                    // firsttime makes the first candidate of every round win, so the value of near
                    // left from the previous round never blocks the comparison.
                    if ((nearDistance < near) || firsttime)
                    {
                        near = nearDistance;
                        firsttime = false;
                        first = node;
                        second = nearest;
                        index = j;
                    }

                    j++;
                }

                // Exactly one display leaves the pending list each round, so the loop ends after
                // as many rounds as there were pending displays.
                unConnectedGroup.RemoveAt(index);//remove from unconnectedgroup

                MoveDisplayToDisplay(first, first.DeviceBounds, second);

                // Later displays can now attach to this one as well as to the original group.
                connectedGroup.Add(first);
            }
        }

        /// <summary>
        /// Returns the node in nodes, other than toPlace itself, whose centre has the smallest
        /// squared distance to newRect's centre, and reports that squared distance; ties keep the
        /// earlier node. With no other node it returns null and reports -1.
        /// </summary>
        private DisplayNode FindNearestDisplay(DisplayNode toPlace, Rectangle newRect, ref List<DisplayNode> nodes, ref double nearDistance)
        {
            DisplayNode nearestNode = null;
            double nearDist = -1d;
            double distance = 0d;
            bool first = true;
            // Integer division happens before the conversion, so odd sizes round the centre down,
            // the same way DeviceCentre does.
            double x1 = ((newRect.Width / 2) + newRect.X);
            double y1 = ((newRect.Height / 2) + newRect.Y);

            foreach (DisplayNode node in nodes)
            {
                if (toPlace == node)
                    continue;

                distance = (Math.Pow(x1 - node.DeviceCentre.X, 2) + Math.Pow(y1 - node.DeviceCentre.Y, 2));
                if (distance < nearDist || first)
                {
                    nearDist = distance;
                    nearestNode = node;
                    first = false;
                }
            }
            nearDistance = nearDist;
            return nearestNode;
        }

        /// <summary>
        /// Splits the active displays into groups of displays reachable from one another through
        /// touching edges, appends each group to graphs, and returns true when there is more than
        /// one group. An empty list yields no groups and false.
        /// </summary>
        private bool UnconnectedGroups(ref List<List<DisplayNode>> graphs)
        {
            ResetVisitedFlag();

            FindConnectedDisplays();

            int counter = 0;
            // Each depth-first search marks every node it reaches, so the group sizes add up to
            // the node count and the loop ends.
            while (counter < dispNodes.Count)
            {
                List<DisplayNode> groupList = new List<DisplayNode>();
                DisplayNode startNode = null;

                foreach (DisplayNode node in dispNodes)
                {
                    if (node.Visited == false)
                    {
                        startNode = node;
                        break;
                    }
                }
                SearchGraph(startNode, ref groupList);
                graphs.Add(groupList);
                counter += groupList.Count;
            }

            return (graphs.Count > 1);
        }

        /// <summary>
        /// Recursive depth-first walk that collects every node reachable through the connection
        /// lists; Visited prevents revisits, and recursion depth can reach the number of displays.
        /// </summary>
        private void SearchGraph(DisplayNode node, ref List<DisplayNode> theList)
        {
            theList.Add(node);
            node.Visited = true;

            for (int cntr = 0; cntr < node.ConnectedDisplaysCount; cntr++)
            {
                DisplayNode toSearch = node.GetConnectedDisplayNodeAt(cntr);
                if (toSearch.Visited == false)
                    SearchGraph(toSearch, ref theList);
            }
        }

        /// <summary>
        /// Pushes each display that overlaps newRect off it and moves every display transitively
        /// connected to that display by the same offset, so attached chains stay attached. Visited
        /// keeps a node from being moved twice through the chains and is cleared at the end.
        /// </summary>
        private void FixIntersectedDisplays(Rectangle newRect, List<DisplayNode> intersectList)
        {
            // Links among the overlapped displays themselves are removed first, in both
            // directions, so pushing one does not drag the others along its chain.
            foreach (DisplayNode first in intersectList)
            {
                foreach (DisplayNode second in intersectList)
                {
                    if (first == second)
                        continue;
                    second.UnRegisterConnectedDisplay(first);
                }
            }

            for (int i = 0; i < intersectList.Count; i++)
            {
                DisplayNode toOffset = intersectList[i];
                int xOffset = 0;
                int yOffset = 0;
                GetIntersectOffsets(newRect, toOffset.DeviceBounds, ref xOffset, ref yOffset);
                toOffset.MoveDeviceLocation(xOffset, yOffset);
                // Marked before the chain is followed so the walk does not come back and shift
                // this node a second time.
                toOffset.Visited = true;
                if (toOffset.DisplaysConnected)
                    MoveConnectedDisplays(toOffset, xOffset, yOffset);
            }

            ResetVisitedFlag();
        }

        /// <summary>
        /// Shifts every unvisited node reachable from node through the connection lists by the same
        /// offset, marking each one so it moves only once.
        /// </summary>
        private void MoveConnectedDisplays(DisplayNode node, int xOffset, int yOffset)
        {
            for (int cntr = 0; cntr < node.ConnectedDisplaysCount; cntr++)
            {
                if (node.GetConnectedDisplayNodeAt(cntr).Visited == false)
                {
                    node.GetConnectedDisplayNodeAt(cntr).MoveDeviceLocation(xOffset, yOffset);
                    node.GetConnectedDisplayNodeAt(cntr).Visited = true;
                    if (node.GetConnectedDisplayNodeAt(cntr).DisplaysConnected)
                        MoveConnectedDisplays(node.GetConnectedDisplayNodeAt(cntr), xOffset, yOffset);
                }
            }
        }

        /// <summary>
        /// Computes how far to move intNode so it no longer overlaps newRect. Example: newRect
        /// (0,0) 1920x1080 and intNode (100,100) 800x600: intNode is smaller and fully covered, xl
        /// 100 and yT 100 tie, and x wins. The offset 100+800 is negated to -900, leaving intNode
        /// at x -800, touching newRect's left edge.
        /// </summary>
        private void GetIntersectOffsets(Rectangle newRect, Rectangle intNode, ref int offSetX, ref int offSetY)
        {
            Rectangle intersect = Rectangle.Intersect(newRect, intNode);
            Rectangle first = newRect;
            Rectangle second = intNode;
            bool reverseOffset = false;

            // The cases below treat first as the smaller rectangle and compute a move of the
            // larger one.
            if ((first.Width * first.Height) > (second.Width * second.Height))
            {
                reverseOffset = true;
                Rectangle temp = first;
                first = second;
                second = temp;
            }

            // Smaller rectangle fully inside the larger: take the distance to the nearer side on
            // each axis, keep the axis with the smaller distance (x on ties), and add the overlap
            // size so the rectangles separate completely.
            if ((intersect.Width == first.Width) && (intersect.Height == first.Height))
            {
                // If display fully connected

                int xl = (intersect.Left - second.Left);
                int xR = (second.Right - intersect.Right);
                int yB = (second.Bottom - intersect.Bottom);
                int yT = (intersect.Top - second.Top);
                offSetX = ((xl < xR) ? xl : -xR);
                offSetY = ((yT < yB) ? yT : -yB);

                if (Math.Abs(offSetX) <= Math.Abs(offSetY))
                {
                    offSetY = 0;
                    if (offSetX == 0)
                        offSetX = ((xR == 0) ? -intersect.Width : intersect.Width);
                    else
                        offSetX = ((offSetX < 0) ? (offSetX - intersect.Width) : (offSetX + intersect.Width));
                }
                else
                {
                    offSetX = 0;
                    if (offSetY == 0)
                        offSetY = ((yB == 0) ? (-intersect.Height) : (intersect.Height));
                    else
                        offSetY = ((offSetY < 0) ? (offSetY - intersect.Height) : (offSetY + intersect.Height));
                }
            }
            else if (intersect.Width == intersect.Height)
            {
                if (intersect.Right == second.Right)
                    offSetX = -intersect.Width;
                else if (intersect.Left == second.Left)
                    offSetX = intersect.Width;

                if (intersect.Top == second.Top)
                    offSetY = intersect.Height;
                else if (intersect.Bottom == second.Bottom)
                    offSetY = -intersect.Height;
            }
            else// Partially connected
            {
                // An overlap narrower than it is tall, or spanning the smaller rectangle's full
                // height, is cleared horizontally unless it spans the larger one's full width; a
                // flush side moves by the overlap width, and a middle overlap by the distance to
                // the nearer side plus that width.
                if (((intersect.Width < intersect.Height) || (intersect.Height == first.Height))
                    && (intersect.Width != second.Width))
                {
                    // Example: newRect (0,0) 1920x1080 and intNode (1800,0) 1280x1024 swap roles
                    // and overlap by 120x1024; the right edges meet at 1920, so the offset is
                    // -120, which becomes 120 after negation and moves intNode to x 1920.
                    if (intersect.Right == second.Right)
                        offSetX = -intersect.Width;
                    else if (intersect.Left == second.Left)
                        offSetX = intersect.Width;
                    else
                    {
                        int l = intersect.Left - second.Left;
                        int r = second.Right - intersect.Right;
                        offSetX = ((r <= l) ? (-(r + intersect.Width)) : (l + intersect.Width));
                    }
                }
                else if (((intersect.Height < intersect.Width) || (intersect.Width == first.Width))
                    && (intersect.Height != second.Height))
                {
                    // Vertical counterpart of the horizontal rule, using the overlap height and
                    // the top and bottom edges.
                    if (intersect.Top == second.Top)
                        offSetY = intersect.Height;
                    else if (intersect.Bottom == second.Bottom)
                        offSetY = -intersect.Height;
                    else
                    {
                        int b = second.Bottom - intersect.Bottom;
                        int t = intersect.Top - second.Top;
                        offSetY = ((b <= t) ? -(b + intersect.Height) : (t + intersect.Height));
                    }
                }
            }

            // The computed offset moves the larger rectangle; when intNode is the smaller one,
            // negating it gives the equivalent move of intNode. If no case applies, the offsets
            // keep the values the caller passed in, which FixIntersectedDisplays sets to zero.
            if (reverseOffset)
            {
                offSetX = -offSetX;
                offSetY = -offSetY;
            }
        }

        /// <summary>
        /// Tests newRect against every other node, returns the nodes it overlaps with positive
        /// area, and sets isConnected when it touches any of them; under Rectangle.IntersectsWith,
        /// edge contact alone is not an overlap. intersects is reset here but isConnected is only
        /// ever set, so callers start it at false.
        /// </summary>
        private List<DisplayNode> IsPositionValid(DisplayNode theNode, Rectangle newRect,
                                                      ref bool intersects, ref bool isConnected)
        {
            List<DisplayNode> toReturn = new List<DisplayNode>();
            intersects = false;
            for (int i = 0; i < dispNodes.Count; i++)
            {
                DisplayNode testNode = dispNodes[i];
                if (theNode == testNode)
                    continue;
                if (newRect.IntersectsWith(testNode.DeviceBounds))
                {
                    intersects = true;
                    toReturn.Add(testNode);
                }

                if (Connected(newRect, testNode.DeviceBounds))
                    isConnected = true;
            }
            return toReturn;
        }

        /// <summary>
        /// Valid means touching at least one other active display and overlapping none, so a lone
        /// display is never valid.
        /// </summary>
        private bool IsDisplayNodeValid(DisplayNode node)
        {
            bool intersect = false;
            bool connected = false;

            IsPositionValid(node, node.DeviceBounds, ref intersect, ref connected);
            return (connected && !intersect);
        }

        /// <summary>
        /// Among the displays touching changedNode, finds the smallest edge misalignment of at most
        /// SNAP_THRESHOLD and slides changedNode along the shared edge to remove it. Side by side,
        /// tops are aligned when changedNode sits lower, otherwise bottoms when it ends higher.
        /// Stacked, left edges are aligned when it sits further right, otherwise right edges when
        /// it ends further left. Example: changedNode at (1920,100) beside a display at (0,0) snaps
        /// by 100 to (1920,0).
        /// </summary>
        private bool SnapConnectedDisplay(DisplayNode changedNode)
        {
            DisplayNode cnNode = null;
            bool snappped = false;

            // Starts just above the threshold so any qualifying candidate, including a
            // misalignment of zero, is taken; equal values keep the first one found.
            int SnapValue = SNAP_THRESHOLD+1;

            int snap = 0;
            Point newLoction = new Point(0,0);
            
            for (int i = 0; i < dispNodes.Count; i++)
            {
                
                cnNode = dispNodes[i];

                // Should not be the current display
                if (cnNode == changedNode)
                    continue;

                // Find the nearest display and connected to the current display
                if (Connected(changedNode.DeviceBounds, cnNode.DeviceBounds) == false)
                    continue;
                
                // changedNode lies wholly left or right of the other display, so the two share a
                // vertical edge.
                if ((changedNode.DeviceBounds.Left >= cnNode.DeviceBounds.Right) || (changedNode.DeviceBounds.Right <= cnNode.DeviceBounds.Left))
                {
                    // Horizontal moving, find the top side snapping
                    if ((changedNode.DeviceLocation.Y >= cnNode.DeviceLocation.Y) && 
                        ((changedNode.DeviceLocation.Y - cnNode.DeviceLocation.Y) <= SNAP_THRESHOLD))
                    {
                        snap = changedNode.DeviceLocation.Y - cnNode.DeviceLocation.Y;
                        
                        if (SnapValue > snap)
                        {
                            newLoction.X = changedNode.DeviceLocation.X;
                            newLoction.Y = cnNode.DeviceLocation.Y;
                            SnapValue = snap;
                            snappped = true;
                        }                      
                        // Once the tops qualify, bottom alignment with the same display is not
                        // considered.
                        continue;
                    }

                    // Find the Bottom side Snapping
                    if ((changedNode.DeviceBounds.Bottom <= cnNode.DeviceBounds.Bottom) &&
                        ((cnNode.DeviceBounds.Bottom - changedNode.DeviceBounds.Bottom) <= SNAP_THRESHOLD))
                    {
                        snap = cnNode.DeviceBounds.Bottom - changedNode.DeviceBounds.Bottom;

                        if (SnapValue > snap)
                        {                            
                            newLoction.X = changedNode.DeviceLocation.X;
                            newLoction.Y = cnNode.DeviceBounds.Bottom - changedNode.Resolution.Y;
                            SnapValue = snap;
                            snappped = true;
                        }
                    }
                    continue;
                }

                //Toward the vertical direction
                if ((changedNode.DeviceBounds.Bottom > cnNode.DeviceBounds.Top) && (changedNode.DeviceBounds.Top < cnNode.DeviceBounds.Bottom))
                    continue; 

                // Vertical mover find the left side snapping
                if ((changedNode.DeviceLocation.X >= cnNode.DeviceLocation.X) && 
                    ((changedNode.DeviceLocation.X - cnNode.DeviceLocation.X) <= SNAP_THRESHOLD))
                {
                    snap = changedNode.DeviceLocation.X - cnNode.DeviceLocation.X;
                    
                    if (SnapValue <= snap)
                        continue;
                    
                    newLoction.X = cnNode.DeviceLocation.X;
                    newLoction.Y = changedNode.DeviceLocation.Y;
                    SnapValue = snap;
                    snappped = true;
                     
                    continue;
                }

                // Find the right side Snapping
                if ((changedNode.DeviceBounds.Right <= cnNode.DeviceBounds.Right) &&
                    ((cnNode.DeviceBounds.Right - changedNode.DeviceBounds.Right) <= SNAP_THRESHOLD))
                {
                    snap = cnNode.DeviceBounds.Right - changedNode.DeviceBounds.Right;

                    if (SnapValue > snap)
                    {
                        newLoction.X = cnNode.DeviceBounds.Right - changedNode.Resolution.X;
                        newLoction.Y = changedNode.DeviceLocation.Y;
                        SnapValue = snap;
                        snappped = true;
                    }
                }
            }

            // Only one move is made, to the best candidate found.
            if (snappped)
                changedNode.DeviceLocation = new Point(newLoction.X, newLoction.Y);
            return snappped;
        }

        /// <summary>
        /// Shifts every node in dispNodes by minus the primary's position, so the primary ends at
        /// (0,0) and relative positions are kept; a primary at (1920,0) shifts every node left by
        /// 1920.
        /// </summary>
        private void NormalizeToPrimary()
        {
            // Primary alreay on (0, 0)
            if ((primaryDisplay.DeviceLocation.X == 0) && (primaryDisplay.DeviceLocation.Y == 0))
                return;

            int xOffset = primaryDisplay.DeviceLocation.X;
            int yOffset = primaryDisplay.DeviceLocation.Y;

            foreach (DisplayNode node in dispNodes)
                node.DeviceLocation = new Point(node.DeviceLocation.X - xOffset, node.DeviceLocation.Y - yOffset);
        }

        /// <summary>
        /// Takes the inactive nodes out of dispNodes, which is the caller's list, and returns them
        /// in their original order; collecting first and removing afterwards avoids changing the
        /// list while enumerating it.
        /// </summary>
        private List<DisplayNode> RemoveDisabledDisplays()
        {
            List<DisplayNode> disList = new List<DisplayNode>();
            foreach (DisplayNode node in dispNodes)
            {
                if (node.Active)
                    continue;

                disList.Add(node);
            }

            if (disList.Count > 0)
            {
                foreach (DisplayNode node in disList)
                    dispNodes.Remove(node);
            }

            return disList;
        }

        /// <summary>
        /// Exchanges width and height for nodes whose orientation is 270 as an integer or
        /// Angle._90; a second call restores a node, so ArrangeDisplaysP calls this before and
        /// after the layout work.
        /// </summary>
        private void SwapRotatedDispResolutions()
        {
            foreach (DisplayNode node in dispNodes)
            {
                if (((int)node.Orientation == 270) || (node.Orientation == Angle._90))
                    node.SwapXYResolution();
            }
        }

        /// <summary>
        /// Places disabled displays in a row that starts at the right edge of the rightmost active
        /// display, at that display's top, in ascending id order; only present displays advance the
        /// row, so a display that is not present shares the next position. Example: with a
        /// rightmost right edge of 3200 at y 0 and disabled ids 5 (present, 1280 wide) and 3 (not
        /// present), id 3 goes to (3200,0), id 5 also goes to (3200,0), and x becomes 4480.
        /// </summary>
        private void AddDisabledDisplays(List<DisplayNode> disList)
        {
            int x = 0;
            int y = 0;
            int swap = 0;
            int index = 0;
            int lowestID = -1;
            bool first = true;
            DisplayNode nextNode = null;

            //find the furthes right display
            foreach (DisplayNode node in dispNodes)
            {
                // x starts at 0, so if no active right edge lies beyond 0 the row starts at (0,0).
                if ((node.DeviceLocation.X + node.Resolution.X) > x)
                {
                    x = node.DeviceLocation.X + node.Resolution.X;
                    y = node.DeviceLocation.Y;
                }
            }

            while (disList.Count > 0)
            {
                index = 0;
                swap = 0;
                first = true;
                foreach (DisplayNode node in disList)
                {
                    // first resets each round, so the lowestID left from the previous round does
                    // not exclude larger ids; ties keep the earlier node.
                    if (node.id < lowestID || first)
                    {
                        first = false;
                        lowestID = node.id;
                        nextNode = node;
                        swap = index;
                    }
                    index++;
                }

                disList.RemoveAt(swap);
                nextNode.DeviceLocation = new Point(x, y);
                dispNodes.Add(nextNode);
                if (nextNode.Present)
                    x += nextNode.Resolution.X;
            }
        }

        /// <summary>
        /// Two rectangles touch when a corner of one lies on the facing edge of the other, edge
        /// ends included; checking both orders catches a short edge that lies along a longer one.
        /// Example: (0,0) 100x100 and (100,50) 100x100 touch because (100,50) lies on the first
        /// one's right edge; a single shared corner point also counts.
        /// </summary>
        private bool Connected(Rectangle first, Rectangle second)
        {
            //Loop because we need to check all four corners of the rectangle
            //See if one of the rectangles corners is inside the other rectangle
            try
            {
                Rectangle firstRect = first;
                Rectangle secondRect = second;
                for (int i = 0; i < 2; i++)
                {
                    if (
                        //Top Left corner
                        InSpan(new Point(firstRect.Left, firstRect.Top), new Point(secondRect.Right, secondRect.Top), new Point(secondRect.Right, secondRect.Bottom)) ||
                        InSpan(new Point(firstRect.Left, firstRect.Top), new Point(secondRect.Left, secondRect.Bottom), new Point(secondRect.Right, secondRect.Bottom)) ||

                        //Bottom left corner
                        InSpan(new Point(firstRect.Left, firstRect.Bottom), new Point(secondRect.Right, secondRect.Top), new Point(secondRect.Right, secondRect.Bottom)) ||
                        InSpan(new Point(firstRect.Left, firstRect.Bottom), new Point(secondRect.Left, secondRect.Top), new Point(secondRect.Right, secondRect.Top)) ||

                        //Top right corner
                        InSpan(new Point(firstRect.Right, firstRect.Top), new Point(secondRect.Left, secondRect.Top), new Point(secondRect.Left, secondRect.Bottom)) ||
                        InSpan(new Point(firstRect.Right, firstRect.Top), new Point(secondRect.Left, secondRect.Bottom), new Point(secondRect.Right, secondRect.Bottom)) ||

                        //Bottom right corner
                        InSpan(new Point(firstRect.Right, firstRect.Bottom), new Point(secondRect.Left, secondRect.Top), new Point(secondRect.Left, secondRect.Bottom)) ||
                        InSpan(new Point(firstRect.Right, firstRect.Bottom), new Point(secondRect.Left, secondRect.Top), new Point(secondRect.Right, secondRect.Top))
                      )
                        return true;

                    //Check the other way around

                    firstRect = second;
                    secondRect = first;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Tests whether a point lies within the axis-aligned box spanned by two points, bounds
        /// included; when the two points share an x or a y, this tests whether the point lies on
        /// that edge segment.
        /// </summary>
        private bool InSpan(Point toCheck, Point startSpan, Point endSpan)
        {
            //Because the min and max can be un order we need to grab the correct value
            if ((toCheck.X <= Math.Max(startSpan.X, endSpan.X)) &&
        (toCheck.X >= Math.Min(startSpan.X, endSpan.X)) &&
        (toCheck.Y <= Math.Max(startSpan.Y, endSpan.Y)) &&
        (toCheck.Y >= Math.Min(startSpan.Y, endSpan.Y)))
                return true;

            return false;
        }
    }
}
