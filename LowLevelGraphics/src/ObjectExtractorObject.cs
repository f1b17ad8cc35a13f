/*
 * Holds one extracted region's label and bounding box, given by start and final corners. Through
 * CollectionBase it also keeps a typed list of further ObjectExtractorObject items, which the
 * members below add, remove and index.
 */
using System.Collections.Generic;
using System.Collections;

namespace LowLevelGraphics { 
    public class ObjectExtractorObject:CollectionBase
    {
        int label = 0;
        int startX = 0;
        int startY = 0;
        int finalX = 0;
        int finalY = 0;
        public ObjectExtractorObject()
        {
            
        }
        public void Add(ObjectExtractorObject i)
        {
            this.List.Add(i);
        }

        public void Remove(ObjectExtractorObject i)
        {
            this.List.Remove(i);
        }
        /// <summary>
        /// Width and height are final minus start with no +1, so a box from x = 2 to x = 5 reports
        /// 3.
        /// </summary>
        public int getWidth() { return finalX - startX; }
        public int getHeight() { return finalY - startY; }
        public int StartX
        {
            set{startX=value;}
            get {return startX; }
        }
        public int Label {
            set{label=value;}
            get {return label; }
        }
        public int StartY
        {
            set {startY = value; }
            get { return startY; }
        }

        public int FinalY
        {
            set { finalY = value; }
            get { return finalY; }
        }

        public int FinalX
        {
            set { finalX = value; }
            get { return finalX; }
        }

        /// <summary>
        /// CollectionBase keeps an untyped list, so the getter casts each stored item back to
        /// ObjectExtractorObject.
        /// </summary>
        public ObjectExtractorObject this[int index]
        {
            get{
                return ((ObjectExtractorObject)(List[index]));
                
            }
            set {
                List[index]=value;
            }
        }

    }
}
