namespace BRANELOR.infoBox.WebClient.Service2infoBox {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service2Client : global::System.ServiceModel.ClientBase<IService2>, IService2 {
        
        public Service2Client() {
        }
        
        public global::System.IO.Stream DoFunction(global::System.IO.Stream Funktion) {
            return base.Channel.DoFunction(Funktion);
        }
        
        public string[] DoFunctionString(string[] Funktion) {
            // Monos WCF-Client wartet auf einem Thread mit dem SynchronizationContext von Windows Forms
            // manchmal bis zum sendTimeout auf eine Antwort, die schon angekommen ist: der Aufruf läuft ohne ihn.
            global::System.Threading.SynchronizationContext fenster = global::System.Threading.SynchronizationContext.Current;
            global::System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return base.Channel.DoFunctionString(Funktion);
            }
            finally {
                global::System.Threading.SynchronizationContext.SetSynchronizationContext(fenster);
            }
        }
    }
}
