/*
 * A list of connected components that can start a new component, placing its first span in
 * NewFrontalSpans.
 */
using System;
using System.Collections.Generic;

namespace ConnectedComponents
{
    public class ConnectedComponentSet : List<ConnectedComponent>
    {
        public void AddNewComponentFromSpan(Span span)
        {
            ConnectedComponent ongoingObject = new ConnectedComponent();
            ongoingObject.NewFrontalSpans.Add(span);
            Add(ongoingObject);
        }
    }
}
