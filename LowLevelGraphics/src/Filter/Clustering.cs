/*
 * Reduces an image to a few intensity levels by clustering its raw bytes with k-means and writing
 * each byte's cluster mean back. Execute copies the whole locked pixel buffer, row padding
 * included, into a managed array and treats every byte as one gray value, whatever channel it
 * belongs to. It clusters that array and then copies it back over Scan0. One branch iterates k
 * fixed centers until none moves. The other starts with 2*k clusters, drops empty ones and merges
 * the two closest means until at most k remain.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
#endregion


namespace LowLevelGraphics.Filter
{
    public class Clustering : BaseImageFilter
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public Clustering()
        {
        }
        
        /// <summary>
        /// clone ctor
        /// </summary>
        /// <param name="_clustering"></param>
        internal Clustering(Clustering _clustering)
        {
        }
        
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            UnsafeBitmap bitmap = _bitmap;
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData BmpData = bitmap.BitmapData;
            // Scan0 is the start of the pixel buffer; everything below works on the managed copy
            // until the final copy back.
            IntPtr Scan0 = BmpData.Scan0;
            // nSize covers every row with its padding (stride), so each byte of the buffer is read
            // and written back as one value.
            int nSize = BmpData.Stride * bitmap.Height;
            byte[] grayValues = new byte[nSize];
            // From here on grayValues is the only data the clustering sees; no pixel structure or
            // channel order is used.
            Marshal.Copy(Scan0, grayValues, 0, nSize);

                #region fixed-level k-means

                // k is the number of clusters left at the end; mode picks between the fixed-center
                // loop and the start-with-more-and-merge loop below.
                bool mode = true; //k-means ohne k-Angabe
                int k = 1;
                if (mode == false)
                {
                    int[] intensitycount = new int[k];
                    int[] intensitysum = new int[k];
                    int[] centers = new int[k];
                    int[] centerssum = new int[k];
                    int[] distance = new int[k];
                    // belongings stores each byte's cluster index as a byte, so this branch can
                    // hold at most 256 clusters.
                    byte[] belongings = new byte[nSize];
                    int winner = 0;
                    int i = 0;
                    for (i = 0; i < k; i++)
                    {
                        // Centers start evenly spaced over 0..255 with integer division; with k =
                        // 3 they are 0, 127 and 255.
                        centers[i] = centerssum[i] = Convert.ToInt16((i * 255) / (k - 1));
                    }

                    while (true)
                    {
                        winner = 0;
                        for (i = 0; i < k; i++)
                        {
                            // centerssum keeps the centers from the start of this pass, so the
                            // convergence test below can compare old and new values.
                            centerssum[i] = centers[i];
                            intensitycount[i] = 0;
                            intensitysum[i] = 0;
                        }
                        for (i = 0; i < nSize; i++)
                        {
                            int j = 0;
                            for (j = 0; j < k; j++)
                            {
                                distance[j] = Math.Abs(grayValues[i] - centers[j]);
                            }
                            int mini = 255;
                            // A strict < gives ties to the lower cluster index; mini starts at
                            // 255, the largest possible byte distance.
                            for (j = 0; j < k; j++)
                            {
                                if (distance[j] < mini)
                                {
                                    mini = distance[j];
                                    winner = j;
                                }
                            }
                            intensitycount[winner]++;
                            intensitysum[winner] += grayValues[i];
                            belongings[i] = Convert.ToByte(winner);
                        }
                        for (i = 0; i < k; i++)
                        {
                            // A cluster that got no bytes keeps its previous center, which also
                            // avoids dividing by zero.
                            if (intensitycount[i] != 0)
                                centers[i] = Convert.ToInt16(intensitysum[i] / intensitycount[i]);
                        }
                        int centersum = 0;
                        for (i = 0; i < k; i++)
                        {
                            if (centerssum[i] == centers[i]) centersum++;
                        }

                        // The loop ends only when every center equals its value from the start of
                        // the pass, so the last pass's assignments match the final centers.
                        if (centersum == k)
                        {
                            break;
                        }
                    }

                    // Each byte is replaced by the center of the cluster it was last assigned to.
                    for (i = 0; i < nSize; i++)
                    {
                        int j = 0;
                        for (j = 0; j < k; j++)
                        {
                            if (belongings[i] == j)
                            {
                                grayValues[i] = Convert.ToByte(centers[j]);
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    // The merging variant starts with twice as many clusters as it keeps; with k =
                    // 1 that is 2 clusters.
                    int unk = 2 * k; //Anzahl der zu startenden Cluster
                    byte[] bewohner = new byte[nSize];

                    List<int> distance = new List<int>();
                    List<int> intensitycount = new List<int>();
                    List<int> intensitymean = new List<int>();
                    List<int> intensitysum = new List<int>();

                    intensitymean.Clear();
                    intensitycount.Clear();
                    distance.Clear();
                    intensitysum.Clear();

                    for (int i = 0; i < unk; i++)
                    {
                        // Initial means are spread evenly over 0..255: unk = 2 gives 0 and 255,
                        // and unk = 4 gives 0, 85, 170 and 255.
                        intensitymean.Add(Convert.ToInt16((i*255)/(unk - 1)));
                        intensitycount.Add(0);
                        distance.Add(0);
                        intensitysum.Add(0);
                    }

                    while (true)
                    {
                        // Each byte goes to the nearest mean. Counts and sums are not reset
                        // between passes, so each pass adds to the totals of the ones before it.
                        for (int i = 0; i < nSize; i++)
                        {
                            distance.Clear();

                            int winner = 0;
                            for (int j = 0; j < unk; j++)
                            {
                                distance.Add(Math.Abs(grayValues[i] - intensitymean[j]));
                            }
                            int mini = 255;

                            for (int j = 0; j < unk; j++)
                            {
                                if (distance[j] < mini)
                                {
                                    mini = distance[j];
                                    winner = j;
                                }
                            }
                            int cnt = intensitycount[winner] + 1;
                            // A List<int> element is updated by removing and reinserting at the
                            // same index, so every other cluster keeps its position.
                            intensitycount.RemoveAt(winner);
                            intensitycount.Insert(winner, cnt);

                            int sum = intensitysum[winner] + grayValues[i];
                            intensitysum.RemoveAt(winner);
                            intensitysum.Insert(winner, sum);

                            bewohner[i] = Convert.ToByte(winner);
                        }
                        // Empty clusters are removed from all three lists at the same index, which
                        // keeps the lists aligned. i-- rechecks the entry that shifted into slot
                        // i, and unk shrinks with the lists.
                        for (int i = 0; i < unk; i++)
                        {
                            if (intensitycount[i] == 0)
                            {
                                intensitycount.RemoveAt(i);
                                intensitymean.RemoveAt(i);
                                intensitysum.RemoveAt(i);
                                i--;
                                unk--;
                            }
                        }
                        intensitymean.Clear();
                        for (int i = 0; i < unk; i++)
                        {
                            // No count is zero here, because the loop above removed every empty
                            // cluster.
                            intensitymean.Add(Convert.ToInt16(intensitysum[i]/intensitycount[i]));
                        }
                        if (unk <= k)
                        {
                            break;
                        }
                        else
                        {
                            // This finds the pair of means with the smallest gap, with i < j. dist
                            // starts at 256, above any gap between means in 0..255, so the first
                            // pair is always taken.
                            int dist = 256;
                            int kmin = 0;
                            int c = 0;
                            for (int i = 0; i < unk; i++)
                            {
                                for (int j = i + 1; j < unk; j++)
                                {
                                    int cdist = Math.Abs(intensitymean[i] - intensitymean[j]);
                                    if (cdist < dist)
                                    {
                                        dist = cdist;
                                        kmin = i;
                                        c = j;
                                    }
                                }
                            }

                            // The merged cluster is appended at the end before the two originals
                            // are removed. Removing kmin first shifts c down by one, hence c - 1.
                            // With unk = 3, kmin = 0 and c = 2, the old index 2 becomes 1.
                            unk--;

                            intensitycount.Add(intensitycount[kmin] + intensitycount[c]);
                            // The merged mean is weighted by count: counts 10 and 30 with means 40
                            // and 80 give (400 + 2400) / 40 = 70.
                            intensitymean.Add(Convert.ToInt16((intensitycount[kmin] * intensitymean[kmin] +
                                                               intensitycount[c] * intensitymean[c]) /
                                                              (intensitycount[kmin] + intensitycount[c])));
                            // The merged sum is rebuilt from count times integer mean, so it can
                            // differ from the true byte sum by the rounding of those means.
                            intensitysum.Add(intensitycount[kmin] * intensitymean[kmin] +
                                             intensitycount[c] * intensitymean[c]);
                            intensitycount.RemoveAt(kmin);
                            intensitycount.RemoveAt(c - 1);
                            intensitymean.RemoveAt(kmin);
                            intensitymean.RemoveAt(c - 1);
                            intensitysum.RemoveAt(kmin);
                            intensitysum.RemoveAt(c - 1);
                        }
                    }

                    // Only indices 0..k-1 are written back, matching the at most k clusters left
                    // when the loop ends.
                    for (int i = 0; i < nSize; i++)
                    {
                        for (int j = 0; j < k; j++)
                        {
                            if (bewohner[i] == j)
                            {
                                grayValues[i] = Convert.ToByte(intensitymean[j]);
                            }
                        }
                    }
                }

                // Copies the whole buffer back, padding included, since nSize was taken from the
                // stride.
                Marshal.Copy(grayValues, 0, Scan0, nSize);
                bitmap.Dispose();
                return _bitmap;
        }
        
        public override object Clone()
        {
            return new Clustering(this);
        }
    }
}
