/*
 * Holds the protocol commands, the connection and the main window for display alignment, and
 * creates its own OX and text receivers so replies can be parsed either way.
 */
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.Communication;
using System.Timers;

namespace BidentifieR100
{
    public class DisplayAlignment
    {
       
       #region INTERFACES
       public Commands commands;
       public ICommunication communication;
       public IReceive receive;
       public IReceive textReceive;

        #endregion
        #region VARS
        MainWindow mainWindow1;
        ICommunication communication1;
        Commands commands1;
        byte[] result = new byte[] { };
        byte[] toSend = new byte[] { };

        #endregion
        public DisplayAlignment( MainWindow _MainWindow, ICommunication _communication, Commands _commands)
        {
            // Each instance gets fresh receivers; only the communication and commands objects come
            // from the caller.
            receive = new ReceiveOX();
            textReceive = new ReceiveText();
            commands = _commands;
            communication = _communication;
            // Stores into the mainWindow property, not the mainWindow1 field.
            mainWindow = _MainWindow;
        }
        
        #region Interfaces
        public MainWindow mainWindow { get; set; }
        #endregion
    }
}
