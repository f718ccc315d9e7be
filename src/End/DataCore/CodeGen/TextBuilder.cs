/*
 * Accumulates generated source text in a public StringBuilder, indenting each appended piece by
 * four spaces per tab level.
 */
using System.Text;

namespace End.DataCore.CodeGen
{
    public class TextBuilder
    {
        public StringBuilder str = new StringBuilder();
        private string tab="    ";
        public string AppendText(string text,int tabNum)
        {
            if ( tabNum > 0 )
            {
                for(int i=0;i<tabNum;i++)
                {
                    str.Append(tab);
                }
            }
            str.Append(text);
            // Returns the whole text built so far, not only the appended piece; a tabNum of zero
            // or less adds no indent.
            return str.ToString();
        }

        public string AppendLineText(string text, int tabNum)
        {
            AppendText(text,tabNum);
            // For example, AppendLineText("x", 2) adds eight spaces, then x, then a CRLF line end.
            str.Append("\r\n");
            return str.ToString();
        }

        public override string ToString()
        {
            return str.ToString();
        }
    }
}
