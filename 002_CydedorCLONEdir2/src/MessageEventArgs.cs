using System;

namespace Cydedor.CLONEdir2
{
    public class MessageEventArgs : EventArgs
    {
        public String message;
        public int counter; //sometimes used to indicate percent progress[0-100] or position index

        public MessageEventArgs(String message)
        {
            this.message = message;
        }

        /// <summary>
        /// counter stays zero when only a message is passed to the constructor.
        /// </summary>
        public MessageEventArgs(String message, int counter)
        {
            this.message = message;
            this.counter = counter;
        }
    }
}
