// Stand-in for the module API of Noah, the host program that fitting modules plug into
// (Privevex.Noah.Modules in ModuleAPI.dll). It holds in memory, for the life of the process, what
// Noah keeps: the registered modules and the patient selected in Noah, with its sessions and
// actions. Every ModuleAPI instance sees the same Noah.
using System;
using System.Collections.Generic;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// What Noah asks a connected module before it disconnects it or switches the patient.
    /// </summary>
    public interface ICallbackHandler
    {
        bool AcceptToDisconnect();
        bool CanSwitchPatient();
    }

    /// <summary>
    /// A module registered in Noah; its id is the manufacturer code in the upper 16 bits and the
    /// module code in the lower 16.
    /// </summary>
    public class Module
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public short Category { get; set; }
        public string ExePath { get; set; }
        public string HelpPath { get; set; }
        public string LogoPath { get; set; }
    }

    /// <summary>
    /// A module's connection to Noah.
    /// </summary>
    public class ModuleAPI
    {
        private static readonly List<Module> m_Modules = new List<Module>();
        private static Patient m_CurrentPatient;

        private ICallbackHandler m_Handler;

        /// <summary>
        /// The version of the Noah server.
        /// </summary>
        public double Version { get { return 4.4; } }

        /// <summary>
        /// The modules registered in Noah.
        /// </summary>
        public IEnumerable<Module> Modules { get { return m_Modules.ToArray(); } }

        /// <summary>
        /// The patient selected in Noah, null when none is.
        /// </summary>
        public Patient CurrentPatient
        {
            get { return m_CurrentPatient; }
            set { m_CurrentPatient = value; }
        }

        /// <summary>
        /// Connects as the registered module moduleId; throws InvalidOperationException when Noah has
        /// no such module.
        /// </summary>
        public void Connect(int moduleId, ICallbackHandler handler)
        {
            if (!m_Modules.Exists(m => m.Id == moduleId))
                throw new InvalidOperationException(string.Format("Module {0} is not registered in Noah.", moduleId));
            m_Handler = handler;
        }

        /// <summary>
        /// Disconnects, if the module accepts it.
        /// </summary>
        public void Disconnect()
        {
            if (m_Handler != null && m_Handler.AcceptToDisconnect())
                m_Handler = null;
        }

        /// <summary>
        /// Registers a module, replacing one registered under the same id.
        /// </summary>
        public void RegisterModule(Module module)
        {
            UnregisterModule(module.Id);
            m_Modules.Add(module);
        }

        public void UnregisterModule(int moduleId)
        {
            m_Modules.RemoveAll(m => m.Id == moduleId);
        }
    }
}
