using System.Text.RegularExpressions;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Rewrites \Q...\E literal blocks into Regex.Escape output, so the pattern no longer depends
    /// on those markers.
    /// </summary>
    public static class CustomRegex
    {
        /// <summary>
        /// Iterate through every symbol in the string. If the symbol is not \ or Q or %, it will reset the slash count. If the symbol is an odd numbered \, it will always reset the Q count. If the symbol is a Q and the slash count
        /// is odd numbered and its not in an E section, it will record the position. If the symbol is a Q and the slash count is odd numbered and is in an E section, it will reset the positions counts only
        /// if the slash count is greater than 0. If the symbol is an E, it will check its in an E section. If it is, it will track any text between the E sections and Q and escape it. Only if the text is not empty(minus the Q and the E)
        /// because regex would error with just one E. If the symbol is an E and we are not in an E section, it will check if its an odd numbered slash E and remove the 2 characters left of it
        /// if its an odd numbered E. The last segment about removing the odd E section is because BelveNex will try to use a few characters without Q sections. Such as
        /// \\E would result as an escape for E otherwise. Which it is not really since it is already invalid. computerE would break since its missing the starting Q. So in this special case we will remove the letter before it and the
        /// slash to make the string still valid. After the loop, if there is an active Q segment, it will couple the remaining text and escape it.
        /// </summary>
        /// <param name="key">These are escapable segments of text. Such as Q TEXT E. Which would be breakable if someone changed the case of the E.</param>
        public static string EscapeSequence(this string key)
        {
            // slashCount counts consecutive backslashes. An odd count means the next character is
            // escaped.
            int slashCount = 0;
            bool qSegment = false;
            int start = 0;
            for (int i = 0; i < key.Length; i++)
            {
                if (key[i] == '\\')
                {
                    slashCount++;
                }
                else if (key[i] == 'Q' && !qSegment)
                {
                    if (slashCount % 2 == 1)
                    {
                        start = i;
                        qSegment = true;
                    }
                    slashCount = 0;
                }
                else if (key[i] == 'E')
                {
                    if (qSegment)
                    {
                        if (slashCount > 0)
                        {
                            // Text strictly between Q and the backslash before E. For "\Qa.b\E",
                            // start=1 and i=6, giving length 6-1-2=3, which is "a.b".
                            string keyword = key.Substring(start + 1, i - start - 2);
                            string escaped = Regex.Escape(keyword);
                            // Removes the whole block including "\Q" and "\E" (keyword length + 4,
                            // here 7 characters) and inserts the escaped text in its place.
                            key = key.Remove(start - 1, keyword.Length + 4).Insert(start - 1, escaped);
                            start = 0;
                            qSegment = false;
                            slashCount = 0;
                            // Moves i by the difference in length so that the scan continues right
                            // after the inserted text. In the example, "a\.b" is 4 characters
                            // against 7 removed, so i moves back by 3.
                            i = i + (escaped.Length - (keyword.Length + 4));
                        }
                    }
                    else
                    {
                        // An escaped E outside a block, as in "\E" with no opening Q, is dropped
                        // together with its backslash so the pattern stays valid.
                        if (slashCount % 2 == 1)
                        {
                            key = key.Remove(i - 1, 2);
                            i = i - 2;
                        }
                        slashCount = 0;
                    }
                }
                else
                    slashCount = 0;
            }
            // An unterminated \Q block escapes everything to the end of the string.
            if (qSegment)
            {
                string keyword = key.Substring(start + 1);
                string escaped = Regex.Escape(keyword);
                key = key.Remove(start - 1).Insert(start - 1, escaped);
            }
            return key;
        }
    }
}
