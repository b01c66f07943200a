using System;

namespace Valmebex.Logger.PrimeProbe2
{
    /// <summary>
    /// A command that the logger rejected, with the message to show for it.
    /// </summary>
    public class ChangeInfo
    {
        private PrimeProbe2Commands.Commands m_Command;
        private string m_Message;

        public ChangeInfo(PrimeProbe2Commands.Commands command, string message)
        {
            m_Command = command;
            m_Message = message;
        }

        public PrimeProbe2Commands.Commands Command
        {
            get { return m_Command; }
        }

        public string Message
        {
            get { return m_Message; }
        }
    }
}
