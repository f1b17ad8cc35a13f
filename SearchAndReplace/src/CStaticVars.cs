using System;

namespace SearchAndReplace
{
    /// <summary>
    /// CStatic variables contains some standard procedures to work with StaticVars        
    /// </summary>
    public class CStaticVars
    {
        /// <summary>
        /// Return The Adjective
        /// </summary>
        public static string Adjective { get { return "ADJ"; } }
        /// <summary>
        /// Return The Auxiliary
        /// </summary>
        public static string Auxiliary { get { return "AUX"; } }
        /// <summary>
        /// Return The Article
        /// </summary>
        public static string Article { get { return "ART"; } }
        /// <summary>
        /// Return The Definite
        /// </summary>
        public static string DefiniteArticle { get { return "DEFINITE"; } }
        /// <summary>
        /// Return The Indefinite
        /// </summary>
        public static string IndefiniteArticle { get { return "INDEFINITE"; } }
        /// <summary>
        /// Return The Adverb
        /// </summary>
        public static string Adverb { get { return "ADV"; } }
        /// <summary>
        /// Return The Noun
        /// </summary>
        public static string Noun { get { return "NOUN"; } }        
        /// <summary>
        /// Return The Count Noun
        /// </summary>
        public static string CountNoun { get { return "COUNT"; } }
        /// <summary>
        /// Return The Mass Noun
        /// </summary>
        public static string MassNoun { get { return "MASS NOUN"; } }

        /// <summary>
        /// Return A Name
        /// </summary>
        public static string Name { get { return "NAME"; } }
        /// <summary>
        /// Return A WDHDeterminer
        /// </summary>
        public static string WDHDeterminer { get { return "WDHDET"; } }
        /// <summary>
        /// Return A Conjunction
        /// </summary>
        public static string Conjunction { get { return "CONJ"; } }
        /// <summary>
        /// Return An Interjection
        /// </summary>
        public static string Interjection { get { return "INTERJECTION"; } }
        /// <summary>
        /// Return A Preposition
        /// </summary>
        public static string Preposition { get { return "PREP"; } }

        /// <summary>
        /// Return the specified consonants in lower case
        /// </summary>
        public static string Consonants { get { return "bcdfghjklmnpqrstvwxyz"; } }
        /// <summary>
        /// Return The Lexem
        /// </summary>
        public static string Lexem { get { return "lexem"; } }
        /// <summary>
        /// Return A Constant for unknown
        /// </summary>
        public static string Unknown { get { return "UNKNOWN"; } }
        /// <summary>
        /// Return A Constant for Female
        /// </summary>
        public static string Female { get { return "F"; } }
        /// <summary>
        /// Return A Constant for Male
        /// </summary>
        public static string Male { get { return "M"; } }
        /// <summary>
        /// Return A Constant for Neutral
        /// </summary>
        public static string Neutral { get { return "NEUTRAL"; } }

        /// <summary>
        /// Matching is case-sensitive against the lower-case list, so 'B' is not a consonant.
        /// </summary>
        public static bool IsConsonant(char chLetter)
        {
            // Consonants is already a string; the ToString calls have no effect on the result.
            return (Consonants.ToString().IndexOf(chLetter.ToString()) != -1);
        }

        /// <summary>
        /// Return the specified vowels in lower case
        /// </summary>
        public static string Vowels { get { return "aeiou"; } }

        /// <summary>
        /// Determines wheter or not the specified char is a vowel
        /// </summary>
        /// <param name="chLetter">The char to evaluate</param>
        /// <returns>True if it is, otherwhise false</returns>
        public static bool IsVowel(char chLetter)
        {
            // Lower-case only, so 'A' returns false; 'y' counts as a consonant, not a vowel.
            return (Vowels.IndexOf(chLetter) != -1);
        }

        /// <summary>
        /// Gets a string with 'comment'
        /// </summary>
        public static string Comment { get { return "comment"; } }
        /// <summary>
        /// Gets a string with 'forms'
        /// </summary>
        public static string Forms { get { return "forms"; } }
        /// <summary>
        /// Gets a string with 'values'
        /// </summary>
        public static string Values { get { return "values"; } }
        /// <summary>
        /// Gets a string with 'type'
        /// </summary>
        public static string Type { get { return "type"; } }
        /// <summary>
        /// Gets a string with all common used digits from 0-9
        /// </summary>
        public static string Digits { get { return "0123456789"; } }

        /// <summary>
        /// The static members below are tag strings for verb forms; the struct is only used as a
        /// namespace and holds no state.
        /// </summary>
        public struct Verb
        {
            /// <summary>
            /// VERB
            /// </summary>
            public static string Default { get { return "VERB"; } }
            /// <summary>
            /// GERUND
            /// </summary>
            public static string Gerund { get { return "GERUND"; } }
            /// <summary>
            /// 1ST PERSON 
            /// </summary>
            public static string FirstPerson { get { return "1ST PERSON"; } }
            /// <summary>
            /// 3RD PERSON
            /// </summary>
            public static string ThirdPerson { get { return "3RD PERSON"; } }
            /// <summary>
            /// YOU PERSON
            /// </summary>
            public static string You { get { return "YOU"; } }
            /// <summary>
            /// AUXILIARY
            /// </summary>
            public static string Auxiliary { get { return "AUXILIARY"; } }
            /// <summary>
            /// TRANSITIVE
            /// </summary>
            public static string Transitive { get { return "TRANSITIVE"; } }
            /// <summary>
            /// INTRANSITIVE
            /// </summary>
            public static string Intransitive { get { return "INTRANSITIVE"; } }
            /// <summary>
            /// INFINITIVE
            /// </summary>
            public static string Infinitive { get { return "INFINITIVE"; } }
            /// <summary>
            /// SIMPLE PAST
            /// </summary>
            public static string SimplePast { get { return "SIMPLE PAST"; } }
            /// <summary>
            /// PAST PARTICIPLE
            /// </summary>
            public static string PastParticiple { get { return "PAST PARTICIPLE"; } }

        }

        /// <summary>
        /// These members are mutable static fields rather than get-only properties, so any caller
        /// can reassign them. ExclamationMark is mixed-case, unlike the other values.
        /// </summary>
        public struct Interpunction
        {
            /// <summary>
            /// INTERPUNCTION
            /// </summary>
            public static string Default { get { return "INTERPUNCTION"; } }
            /// <summary>
            /// ExclamationMark
            /// </summary>
            public static string ExclamationMark = "ExclamationMark";
            /// <summary>
            /// QuestionMark
            /// </summary>
            public static string QuestionMark = "QUESTIONMARK";
            /// <summary>
            /// FullStop
            /// </summary>
            public static string FullStop = "FULLSTOP";
            /// <summary>
            /// Dash
            /// </summary>
            public static string Dash = "DASH";
            /// <summary>
            /// Comma
            /// </summary>
            public static string Comma = "COMMA";
            /// <summary>
            /// Colon
            /// </summary>
            public static string Colon = "COLON";
            /// <summary>
            /// Semicolon
            /// </summary>
            public static string Semicolon = "SEMICOLON";
        }

        public struct DefaultStruct
        {
            /// <summary>
            /// An instance property that always returns null.
            /// </summary>
            public string Default { get { return null; } }
        }

        /// <summary>
        /// Tag strings for pronoun kinds, grouped like Verb.
        /// </summary>
        public struct Pronoun
        {
            /// <summary>
            /// PRONOUN
            /// </summary>
            public static string Default { get { return "PRONOUN"; } }
            /// <summary>
            /// PERSONAL
            /// </summary>
            public static string Personal { get { return "PERSONAL"; } }
            /// <summary>
            /// REFLEXIVE
            /// </summary>
            public static string Reflexive { get { return "REFLEXIVE"; } }
            /// <summary>
            /// POSSESSIVE
            /// </summary>
            public static string Possessive { get { return "POSSESSIVE"; } }
        }
    }
}
