namespace Jalmevo.TTC.DocEngine.Model {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MetaInfo {
        
        private string metaInfoNameField;
        
        private string fileNameField;

        public string MetaInfoName {
            get {
                return this.metaInfoNameField;
            }
            set {
                this.metaInfoNameField = value;
            }
        }
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
    }
}
