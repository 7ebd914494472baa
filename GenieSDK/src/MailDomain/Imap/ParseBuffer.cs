using System;

namespace MailDomain.Imap {
    /// <summary>
    /// A cursor over a string. Anchor is the position of the next character to inspect, from 0 up
    /// to and including Length.
    /// </summary>
    public class ParseBuffer {
        private string _buffer;
        private int    _anchor;

        public ParseBuffer( string buffer = null ) {
            // Null becomes empty, so the length checks never meet a null buffer.
            _buffer = buffer ?? string.Empty;
            _anchor = 0;
        }

        public int Anchor {
            get {
                return _anchor;
            }
            set {
                // Anchor may equal Length, meaning end of buffer. There Skip throws and TrySkip
                // returns false.
                if(value < 0 || value > _buffer.Length) {
                    throw new ApplicationException("Out of range.");
                }

                _anchor = value;
            }
        }

        public string Buffer {
            get {
                return _buffer;
            }
        }

        public void Append( string str ) {
            // The anchor is left as is. Since text only grows, the current position stays valid.
            _buffer += str;
        }

        /// <summary>
        /// Skips a character. An exception is thrown if the symbol specified 
        /// does not match the one in the buffer located by the anchor. If the 
        /// anchor is out of range then an exception is thrown as well.
        /// </summary>
        /// <param name="ch"></param>
        public void Skip( char ch ) {
            if(_anchor >= _buffer.Length) {
                throw new ApplicationException("End of string reached.");
            }

            // The post-increment moves the anchor even on a mismatch, so after the exception it
            // sits past the wrong character.
            if(_buffer[_anchor++] != ch) {
                throw new ApplicationException(string.Format("Symbol '{0}' expected.", ch));
            }
        }

        /// <summary>
        /// This overload of Skip requires that the symbols to be skipped are 
        /// specified in str. If the anchor doesn't point to strin in a manner
        /// that the specified str only fits in one after the other then an 
        /// exception is thrown.
        /// </summary>
        /// <param name="str"></param>
        public void Skip( string str ) {
            if(_anchor + str.Length > _buffer.Length) {
                throw new ApplicationException("End of string reached.");
            }

            for(int i=0; i<str.Length; i++) {
                // The anchor moves as each character matches. With buffer "ABX", Skip("ABC")
                // throws with the anchor at 2.
                if(_buffer[_anchor] != str[i]) {
                    throw new ApplicationException(string.Format("String '{0}' expected.", str));
                }

                _anchor++;
            }
        }

        /// <summary>
        /// Tries to skip a character specified. Returns a value indicating if the character
        /// has been skipped.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public bool TrySkip( char ch ) {
            // end of buffer reached
            if(_anchor >= _buffer.Length) {
                return false;
            }

            if(_buffer[_anchor] != ch) {
                return false;
            }

            _anchor++;

            return true;
        }

        /// <summary>
        /// Tries a string's short from the anchor. 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool TrySkip( string str ) {
            // end of buffer reached
            if(_anchor + str.Length > _buffer.Length) {
                return false;
            }

            for(int i=0; i<str.Length; i++) {
                // Compares without moving, so a false result leaves the anchor where it was.
                if(_buffer[_anchor + i] != str[i]) {
                    return false;
                }
            }

            _anchor += str.Length;

            return true;
        }

        /// <summary>
        /// Searches for a given string in the buffer's content. Search is case-sensitive and 
        /// starts at the anchor and continues to the end of the buffer.
        /// </summary>
        /// <param name="str"></param>
        /// <returns>Returns the first index where the string is found of -1 if the string isn't found at all.</returns>
        public int Find( string str ) {
            // The result is an index into the whole buffer, not an offset from the anchor.
            return _buffer.IndexOf(str, _anchor, StringComparison.InvariantCulture);
        }
    }
}
