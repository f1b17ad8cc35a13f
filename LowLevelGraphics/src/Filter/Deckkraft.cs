using LowLevelGraphics;

namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Ebenenmodi steuern, wie aus einer Kombination von Pixelfarben die Basisfarben und die Überlagerungsfarben des Bildes entstehen. Je nach Helligkeit der Farben ersetzt der Ebenenmodus oder färbt die Ebene die darunterliegende Ebene. Diese Modi dienen auch zum Erstellen von Spezialeffekten.
    /// -!!Via Drag&Drop in -> ITwoSourceModule(Alpha blending)!!
    /// </summary>
    /// <remarks>
    /// Die Formeln verwenden die folgenden Bezeichnungen:
    /// B = Farbe der darunter liegenden Ebene (Basisfarbe)
    /// L = Die Farbe der folgenden Ebene
    /// R = Die resultierende Farbe
    /// L = lower layer color
    /// U = upper layer color
    /// R = resulting color
    /// -----------------
    /// Modes:
    ///
    ///  dividieren
    /// RGB:
    /// R = B/L
    ///CMYK:
    /// R = 1-(1-B)/L
    ///  Hillt/Levels
    /// R = Level (B,inputRange,outputRange, gamma)
    ///  Helligkeit (Teilmenge der HLS-Farbe)
    /// R = |hell U|+|sat L| | color |
    ///  Hell/Negiert
    /// de maximale Intensität von einanderfügt für jedes Pixel.
    /// R = | min (B+L, 1)|
    ///  Hintergrund beschneiden
    /// R =  | min (B+L, 1)|
    ///  überdruck
    /// R =
    /// B1 +B2 - 1
    ///  Luminosität
    /// R = a`b`
    ///  Musterüberlagerung: Musterebene über dunklen Hintergründen
    /// R = B+2L-1 (B<0.5)
    /// B+2(L-0.5) (B>0.5)
    ///  Negativ multiplizieren: Musterebene über hellen Hintergründen
    /// R = B+L-(B*L)
    ///  Sehr helles Licht: Musterebene überbelichten oder belichten
    /// R = 2L*3B (L<0.5)
    /// B+2(L-0.5)(1-B) (L>0.5)
    ///  zusätzlich
    /// R = B+L
    ///  Ding
    /// R = max(L,B)
    ///  neutrale Zementverarbeitung. Reduced Image Background & Ignores grey.
    /// R = 2 * B * L +
    /// B² * (1 - 2 * L) (L ist weniger als 0,5)
    /// B ^ 0,5 * (2 * L - 1) + 2 * B * (1-L) (L ist größer als 0,5)
    ///  median
    /// R = 1/2 (min(B,L) + max(B,L))
    ///  mäßiges Licht
    /// R = B+(2L-1) (L<0.5)
    /// B+(2(L-0.5))*(0.5-|B|) (alle anderen)
    ///  Differenz
    /// R = |L - B|
    ///  Multiplizieren der Schichten. Hintergrund wird somit verbessert.
    /// R = B*L
    ///  gedämpftes Licht
    /// R = B+(L-1)(1-2|B|) (0.5<B<1)
    /// B+L(1-2|B|) (B<0.5)
    /// B+L*exp(2-2|B|) (B>1)
    /// B-2(L-0.5)(|B|-0.5)
    ///  Farbstoff
    /// R = B*(1-3)
    ///  Harter Lichtstrahl
    /// R(L<0.5) = 1 - (1-B) / 2 * L
    /// (L>0.5) = B / 2 * (1-L) aka ~Soft Light, &Strength Mode.
    ///  Multiplizieren: Fettschrift
    /// R = B*L
    ///  Bildschirm: Sehr hell
    /// R = 1 – ( 1 – B ) * ( 1 – L )
    /// damit kannst du etwas aufhellen
    /// Ersetzen: Uberdeckend den Hintergrund
    /// R = L < 2^8 - 1
    ///  Soft Licht: Schatten
    /// R = L+0.5(1-|B|)(|B|-0.5) (L<0.5)
    /// B+(2(L-0.5)*(B-|B|)) (L>0.5)
    ///  Subtrahieren; Farben subtrahieren
    /// R = B-L
    ///  vereinigen
    /// R =1 - (1-B)(1-L)
    /// -----------------
    /// </remarks>
    public partial class Deckkraft : BaseImageFilter, ITwoSourceFilter
    {
        #region Construction
        /// <summary>
        ///
        /// </summary>
        public Deckkraft()
        {
        }
        #endregion

        #region Only internal
        /// <summary>
        ///
        /// </summary>
        /// <param name="_deckkraft"></param>
        internal Deckkraft(Deckkraft _deckkraft)
            : base()
        {
        }
        #endregion

        /// <summary>
        ///
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <returns></returns>
        public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
        {
            // Execute ignores the value Process returns and hands back _bitmap, so the result has
            // to be written into _bitmap itself. The clone serves as the first source only.
            Process((UnsafeBitmap)_bitmap.Clone(), _bitmap);
            return _bitmap;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The class holds no fields, so the copy constructor has nothing to copy. Any field
            // added later must also be copied there for Clone to keep it.
            return new Deckkraft(this);
        }
    }
}
