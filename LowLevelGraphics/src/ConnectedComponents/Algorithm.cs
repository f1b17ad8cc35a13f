using System;
using System.Collections.Generic;
using System.Linq;

namespace ConnectedComponents
{
    public static class Algorithm
    {
        /// <summary>
        /// Schwächen: Lowlevel, Behandlung von Ecken, unterschiede in N4 bzw. N8 Gebieten.
        /// </summary>
        /// <param name="field">Matrix from pixels</param>
        /// <returns>A wrapper around a List of Connected Components</returns>
        public static ConnectedComponentSet FindConnectedComponents(Field field)
        {
            ConnectedComponentSet finishedObjects = new ConnectedComponentSet();
            ConnectedComponentSet ongoingObjects = new ConnectedComponentSet();

            for (int i = 0; i < field.Size.Height; i++)    // for each line in the picture
            {
                SpanList spans = GetSpansFromLine(field, i);
                foreach (Span span in spans)   // for each span in a Line
                {
                    PlaceSpan(span, ongoingObjects); // place this Span in the list where connected Spans have been placed before
                }

                // Removal runs in a separate loop because a List<T> throws if changed during its
                // own foreach.
                ConnectedComponentSet ongoingComponentsSnapshot = new ConnectedComponentSet();  // prevent iteration-collection-error

                foreach (ConnectedComponent component in ongoingObjects)
                {   // move all new frontal spans to frontal spans
                    ConnectedComponent ongoingObject = component;
                    ongoingObject.ShiftGenerations(ongoingComponentsSnapshot);
                }

                foreach (ConnectedComponent removeCandidate in ongoingComponentsSnapshot)
                {   // for those objects that are not connected to others anymore
                    ConnectedComponent ongoingObject = removeCandidate;
                    ongoingObject.FrontalSpans.Clear();
                    ongoingObjects.Remove(ongoingObject);
                    finishedObjects.Add(ongoingObject);
                }
            }

            // After the last row, no further row will shift these components, so their pending
            // spans are folded into Spans here.
            foreach (ConnectedComponent ongoingComponent in ongoingObjects)
            {
                ConnectedComponent ongoingObject = ongoingComponent;
                ongoingObject.Spans.UnionWith(ongoingObject.FrontalSpans);
                ongoingObject.Spans.UnionWith(ongoingObject.NewFrontalSpans);

                finishedObjects.Add(ongoingObject);
            }
            return finishedObjects;
        }

        /// <summary>
        /// Splits row y into maximal runs of identical colour with inclusive StartX..EndX. Example:
        /// W W B W gives 0..1, 2..2, 3..3. Reads column 0 first, so the width must be at least 1.
        /// </summary>
        private static SpanList GetSpansFromLine(Field field, int y)
        {
            SpanList spans = new SpanList();
            System.Drawing.Color currentColor = field[0, y];
            Span currentSpan = new Span() { StartX = 0, Y = y, Color = currentColor };

            for (int x = 1; x < field.Size.Width; x++)
            {
                if (field[x, y] != currentColor)
                {
                    currentColor = field[x, y];
                    currentSpan.EndX = x - 1;
                    spans.Add(currentSpan);
                    currentSpan = new Span() { StartX = x, Y = y, Color = currentColor };
                }
            }
            currentSpan.EndX = field.Size.Width - 1;
            spans.Add(currentSpan);

            return spans;
        }

        private static void PlaceSpan(Span currentSpan, ConnectedComponentSet currentComponentSet)
        {
            // The first row has nothing above it, so each of its spans starts its own component.
            if (currentSpan.Y == 0)
            {
                currentComponentSet.AddNewComponentFromSpan(currentSpan);
                return;
            }

            ConnectedComponentSet matchingComponents = new ConnectedComponentSet();
            // Only the previous row's spans (FrontalSpans) are tested; IntersectsWith decides what
            // counts as touching.
            matchingComponents.AddRange(from component in currentComponentSet where component.FrontalSpans.IntersectsWith(currentSpan) select component);

            if (matchingComponents.Count == 0)
            {   // if this component has no fits before build a new one. 
                currentComponentSet.AddNewComponentFromSpan(currentSpan);
            }
            else if (matchingComponents.Count == 1)
            {   // if a previous component is friend wit this new one, then add it to the new-frontal-spans
                matchingComponents[0].NewFrontalSpans.Add(currentSpan);
            }
            else
            {   // add all related components together to one
                // The first match absorbs the others, which are then removed, so the span ends up
                // in one component.
                for (int i = 1; i < matchingComponents.Count; i++)
                {
                    matchingComponents[0].NewFrontalSpans.Add(currentSpan);
                    matchingComponents[0].UnionWith(matchingComponents[i]);
                    currentComponentSet.Remove(matchingComponents[i]);
                }
            }
        }
    }
}
