#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using Fenrivia.Graphics3D.Base;
using System.Drawing;

#endregion

namespace Fenrivia.Graphics3D.CommandProcessor
{
    /// <summary>
    /// Utility command processing class that provides basic methods to process commands
    /// </summary>
    public class CommandParse
    {
        #region Internal Members

        internal string[] Arguments;
        internal int      argumentIndex;

        #endregion

        #region Constructor

        /// <summary>
        /// Instanciate new command processor
        /// </summary>
        /// <param name="command">Command to parse</param>
        public CommandParse(string command)
        {
            // Runs of spaces make no empty arguments; arguments are read from index 0 onward.
            this.Arguments = command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        #region User Methods

        /// <summary>
        /// Checks if the next argument is match with the keyword
        /// </summary>
        /// <param name="s">Keyword</param>
        /// <returns>True if the next argument is match with keyword otherwise false</returns>
        public bool IsKeyWord(string s)
        {
            // On a mismatch the index steps back so the same argument can be tried against another
            // keyword; past the end nothing was read, so it stays.
            string arg = GetNextArgument();

            if (IsItKeyWord(s, arg))
                return true;

            else if (arg != "")
                argumentIndex--;

            return false;
        }

        /// <summary>
        /// Returns the ASCII code of the next character in the command without incrementing the pointer
        /// </summary>
        public virtual int Peek()
        {
            int ret = 0;
            // Past the end GetNextArgument returns "" without advancing, so the index steps back
            // only when an argument was read.
            string s = this.GetNextArgument();

            // Zero means no more arguments and ends the loops in ToStringArray and ToVector3Array.
            if (s != "")
            {
                ret = s.ToCharArray(0, 1)[0];
                argumentIndex--;
            }

            return ret;
        }
        #endregion

        #region Internal Methods

        private bool IsItKeyWord(string keyword, string arg)
        {
            // The leading uppercase letters of the keyword form its shortest accepted
            // abbreviation; an argument longer than the keyword never matches.
            if (arg.Length > keyword.Length) return false;
            // For "ColorTable" the uppercase prefix length is 1, so the argument must have at least
            // two letters, and each must be the keyword's at that place, ignoring case.
            int argLength = CountUpperCase(keyword);
            int loopCount = 0;
            if (arg.Length < Math.Min(argLength + 1, keyword.Length))
                return false;
            for (; loopCount < arg.Length; loopCount++)
                if (char.ToLower(arg[loopCount]) != char.ToLower(keyword[loopCount]))
                    return false;
            return true;
        }

        internal string ReadUpperCase(string keyword)
        {
            string ret = "";
            foreach (char obj in keyword)
            {
                if (!char.IsUpper(obj))
                    break;
                ret += obj.ToString();
            }
            return ret;
        }

        internal int CountUpperCase(string keyword)
        {
            int ret = 0;
            foreach (char obj in keyword)
            {
                if (!char.IsUpper(obj))
                    break;
                ret++;
            }
            return ret;
        }

        /// <summary>
        /// Checks if the next argument is match with the keyword
        /// </summary>
        /// <param name="s">Keyword</param>
        /// <param name="jump">Output parameter that receives the position of the matching keyword</param>
        public bool IsKeyWord(string s, out int jump)
        {
            string t = this.GetNextArgument();

            // Alternatives are separated by '|'; jump returns the position of the first one that
            // matches.
            string[] keywords = s.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            jump = 0;
            foreach (string k in keywords)
            {
                if (IsItKeyWord(k, t))
                    return true;
                jump++;
            }
            // No alternative matched, so this throws rather than returning false, and the index is
            // not stepped back.
            throw new CommandErrorException("Keyword " + t + " not found in argument pos: " + argumentIndex);
        }

        /// <summary>
        /// Converts the next argument to Vector3
        /// </summary>
        /// <param name="ret">Output parameter which is a converted value</param>
        /// <returns>Returns true if the conversion was successfull otherwise false</returns>
        public bool ToVector3(out Vector3 ret)
        {
            ret = new Vector3();

            // The start index is kept so the message names the first argument of the failed value.
            int ok = argumentIndex;
            try
            {
                ret.X = Convert.ToDouble(this.GetNextArgument(), CultureInfo.InvariantCulture);
                ret.Y = Convert.ToDouble(this.GetNextArgument(), CultureInfo.InvariantCulture);
                ret.Z = Convert.ToDouble(this.GetNextArgument(), CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " as vector3 at arg " + argumentIndex);
            }
            return true;
        }

        /// <summary>
        /// Converts the next argument to int
        /// </summary>
        /// <param name="ret">Output parameter which is a converted value</param>
        /// <returns>Returns true if the conversion was successfull otherwise false</returns>
        public bool ToInt(out int ret)
        {
            ret = 0;

            int ok = argumentIndex;
            try
            {
                ret = Convert.ToInt32(this.GetNextArgument());
            }
            catch
            {
                throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);
            }
            return true;
        }

        /// <summary>
        /// Converts the next argument to Color
        /// </summary>
        /// <param name="ret">Output parameter which is a converted value</param>
        /// <returns>Returns true if the conversion was successfull otherwise false</returns>
        public bool ToColor(out Color ret)
        {
            ret = Color.White;

            int ok = argumentIndex;
            int red, green, blue;

            // Each channel must be a plain signed integer; Color.FromArgb throws if a value is
            // outside 0 to 255.
            if(!ParseInt(this.GetNextArgument(), out red)) throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);
            if(!ParseInt(this.GetNextArgument(), out green)) throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);
            if(!ParseInt(this.GetNextArgument(), out blue)) throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);

            ret = Color.FromArgb(255, red, green, blue);
           
            return true;
        }

        /// <summary>
        /// Converts the next argument to boolean
        /// </summary>
        /// <param name="ret">Output parameter which is a converted value</param>
        /// <returns>Returns true if the conversion was successfull otherwise false</returns>
        public bool ToBoolean(out bool ret)
        {
            ret = false;

            int ok = argumentIndex;
            try
            {
                string s = this.GetNextArgument();

                // Any word other than ON leaves the value false, and the call still returns true.
                if (s.ToUpper() == "ON") ret = true;
                if (s.ToUpper() == "OFF") ret = false;
            }
            catch
            {
                throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);
            }
            return true;
        }

        /// <summary>
        /// Converts multiple remaninig arguments in the command to array of Vector3 values
        /// </summary>
        /// <param name="v">Output parameter which is a converted array of Vector3 value</param>
        /// <returns>Returns true if the conversion was succesfull otherwise false.</returns>
        public bool ToVector3Array(out Vector3[] v)
        {
            v = null;

            List<Vector3> ret = new List<Vector3>();

            int ok = argumentIndex;

            double x, y, z;
            bool done = true;
            int error = 0;
            // Values are read in threes until the arguments run out; the loop stops after the
            // first group holding a bad number.
            while (done && (argumentIndex < Arguments.Length))
            {
                done = ParseDouble(this.GetNextArgument(), out x);
                error += done ? 0 : 1;
                done = ParseDouble(this.GetNextArgument(), out y);
                error += done ? 0 : 1;
                done = ParseDouble(this.GetNextArgument(), out z);
                error += done ? 0 : 1;
                ret.Add(new Vector3(x, y, z));
            }

            if (error == 0)
            {
                if (ret.Count > 0)
                {
                    v = ret.ToArray();
                    return true;
                }
            }

            throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex);
        }

        /// <summary>
        /// Converts multiple remaninig arguments that starts with the specified firstMark in the command to array of stiring values
        /// </summary>
        /// <param name="strings">Output parameter which is a converted array of string values</param>
        /// <param name="firstMark">Character which the argument values must start with</param>
        /// <returns>Returns true if the conversion was succesfull otherwise false.</returns>
        public bool ToStringArray(out string[] strings, char firstMark)
        {
            int value = 0;
            List<string> ret = new List<string>();
            // Arguments are taken while they start with firstMark, and every occurrence of the
            // mark in them is removed.
            while ((value = this.Peek()) != 0)
            {
                if(value == firstMark)
                    ret.Add(GetNextArgument().Replace(firstMark.ToString(), ""));
                else
                {
                    strings = ret.ToArray();
                    return true;
                }
            }

            strings = ret.ToArray();
            return true;
        }

        /// <summary>
        /// Converts multiple remaninig arguments that starts with the specified firstMark in the command to array of Vector3 values
        /// </summary>
        /// <param name="v">Output parameter which is a converted array of Vector3 value</param>
        /// <param name="firstMark">Character which the argument values must start with</param>
        /// <returns>Returns true if the conversion was succesfull otherwise false.</returns>
        public bool ToVector3Array(out Vector3[] v, char firstMark)
        {
            int value = 0;
            List<Vector3> ret = new List<Vector3>();
            while ((value = this.Peek()) != 0)
            {
                if (value == firstMark)
                {
                    string s = GetNextArgument().Replace(firstMark.ToString(), "");
                    string[] values;
                    // Each marked argument holds one vector as x,y,z separated by commas.
                    values = s.Split(new char[] { ',' });

                    try
                    {

                        double x = Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
                        double y = Convert.ToDouble(values[1], CultureInfo.InvariantCulture);
                        double z = Convert.ToDouble(values[2], CultureInfo.InvariantCulture);

                        ret.Add(new Vector3(x, y, z));
                    }
                    catch
                    {
                        throw new CommandErrorException("Cannot parse " + Arguments[argumentIndex - 1] + " as vector3 at arg " + argumentIndex);
                    }
                }

                else
                {
                    v = ret.ToArray();
                    return true;
                }

            }

            v = ret.ToArray();
            return true;
        }

        /// <summary>
        /// Converts multiple remaninig arguments in the command to array of int values
        /// </summary>
        /// <param name="v">Output parameter which is a converted array of int value</param>
        /// <returns>Returns true if the conversion was succesfull otherwise false.</returns>
        public bool ToIntArray(out int[] v)
        {
            v = null;

            List<int> ret = new List<int>();

            int ok = argumentIndex;
            int x;
            try
            {
                bool done = true;
                // The loop ends at the last argument or before the first one that is not an
                // integer, which is left for the next read.
                while (done && (argumentIndex < Arguments.Length))
                {
                    done = ParseInt(this.GetNextArgument(), out x);
                    if (done) ret.Add(x);
                    else argumentIndex--;
                }

                if (ret.Count > 0)
                {
                    v = ret.ToArray();
                    return true;
                }
            }

            catch { throw new CommandErrorException("Cannot parse " + ArgumentAt(ok) + " at arg " + argumentIndex); }

            return true;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only digits, at most one dot and a leading sign are accepted, and they must make a
        /// number: an empty string, a lone sign or a lone dot gives false.
        /// </summary>
        internal bool ParseDouble(string s, out double ret)
        {
            ret = 0;
            bool dot = false;
            int counter = 0;
            foreach(char c in s)
            {
                if (!char.IsNumber(c))
                {
                    if (c == '.')
                    {
                        if (dot)
                            return false;

                        dot = true;
                    }

                    else
                    {
                        if (counter != 0) return false;
                        if (!(c == '-' || c == '+')) return false;
                    }
                }
                counter++;
            }
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out ret);
        }

        /// <summary>
        /// A sign is allowed only as the first character; anything else that is not a digit rejects
        /// the argument, and so do an empty string and a lone sign.
        /// </summary>
        internal bool ParseInt(string s, out int ret)
        {
            ret = 0;
            int counter = 0;
            foreach (char c in s)
            {
                if (!char.IsNumber(c))
                {
                    if ((counter != 0) || ((c != '-') && (c != '+'))) return false;
                }

                counter++;
            }
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out ret);
        }

        /// <summary>
        /// The argument at index, for an error message; past the last argument an empty string
        /// </summary>
        internal string ArgumentAt(int index)
        {
            return index < Arguments.Length ? Arguments[index] : "";
        }

        public string GetNextArgument()
        {
            if (argumentIndex >= Arguments.Length)
                return "";

            return Arguments[argumentIndex++];
        }

        protected int BackToLastArgument()
        {
            return argumentIndex--;
        }

        public string[] GetArgs()
        {
            // The first argument is left out; with no arguments the length is -1 and the
            // allocation throws.
            string[] ret = new string[Arguments.Length - 1];
            Array.Copy(Arguments, 1, ret, 0, ret.Length);
            return ret;
        }
        #endregion
    }
}
