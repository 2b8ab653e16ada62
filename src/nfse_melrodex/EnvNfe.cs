namespace nfse_melrodex {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class EnvNfe {
        
        private string usuarioField;
        
        private string passField;
        
        private string prfField;
        
        private string usrField;
        
        private string ctrField;
        
        private string cnpjField;
        
        private string cnpjnField;
        
        private string ieField;
        
        private string imField;
        
        private string lgrField;
        
        private string numField;
        
        private string cplField;
        
        private string baiField;
        
        private string cidField;
        
        private string estField;
        
        private string cepField;
        
        private string fonField;
        
        private string mailField;
        
        private string datField;
        
        private string f1nField;
        
        private string f1dField;
        
        private string f1vField;
        
        private string f2nField;
        
        private string f2dField;
        
        private string f2vField;
        
        private string f3nField;
        
        private string f3dField;
        
        private string f3vField;
        
        private string f4nField;
        
        private string f4dField;
        
        private string f4vField;
        
        private string f5nField;
        
        private string f5dField;
        
        private string f5vField;
        
        private string f6nField;
        
        private string f6dField;
        
        private string f6vField;
        
        private string item1Field;
        
        private string item2Field;
        
        private string item3Field;
        
        private decimal aliq1Field;
        
        private decimal aliq2Field;
        
        private decimal aliq3Field;
        
        private decimal val1Field;
        
        private decimal val2Field;
        
        private decimal val3Field;
        
        private string locField;
        
        private string retField;
        
        private string txtField;
        
        private decimal valField;
        
        private decimal valtribField;
        
        private decimal issField;
        
        private decimal issretField;
        
        private decimal desciField;
        
        private decimal descoField;
        
        private decimal binssField;
        
        private decimal birrfField;
        
        private decimal bcsllField;
        
        private decimal bpisField;
        
        private decimal bcofinsField;
        
        private decimal ainssField;
        
        private decimal airrfField;
        
        private decimal acsllField;
        
        private decimal apisField;
        
        private decimal acofinsField;
        
        private decimal inssField;
        
        private decimal irrfField;
        
        private decimal csllField;
        
        private decimal pisField;
        
        private decimal cofinsField;
        
        private string item4Field;
        
        private string item5Field;
        
        private string item6Field;
        
        private string item7Field;
        
        private string item8Field;
        
        private decimal aliq4Field;
        
        private decimal aliq5Field;
        
        private decimal aliq6Field;
        
        private decimal aliq7Field;
        
        private decimal aliq8Field;
        
        private decimal val4Field;
        
        private decimal val5Field;
        
        private decimal val6Field;
        
        private decimal val7Field;
        
        private decimal val8Field;
        
        private string iteser1Field;
        
        private string iteser2Field;
        
        private string iteser3Field;
        
        private string iteser4Field;
        
        private string iteser5Field;
        
        private string iteser6Field;
        
        private string iteser7Field;
        
        private string iteser8Field;
        
        private decimal alqser1Field;
        
        private decimal alqser2Field;
        
        private decimal alqser3Field;
        
        private decimal alqser4Field;
        
        private decimal alqser5Field;
        
        private decimal alqser6Field;
        
        private decimal alqser7Field;
        
        private decimal alqser8Field;
        
        private decimal valser1Field;
        
        private decimal valser2Field;
        
        private decimal valser3Field;
        
        private decimal valser4Field;
        
        private decimal valser5Field;
        
        private decimal valser6Field;
        
        private decimal valser7Field;
        
        private decimal valser8Field;
        
        private string paisestField;
        
        private string ssrecbrField;
        
        private string ssanexoField;
        
        private string ssdtiniField;
        
        private string percdedField;
        
        private string itemsac1Field;
        
        private string itemsaq1Field;
        
        private string itemsav1Field;
        
        private string itemsat1Field;
        
        private string itemsac2Field;
        
        private string itemsaq2Field;
        
        private string itemsav2Field;
        
        private string itemsat2Field;
        
        private string itemsac3Field;
        
        private string itemsaq3Field;
        
        private string itemsav3Field;
        
        private string itemsat3Field;
        
        private string itemsac4Field;
        
        private string itemsaq4Field;
        
        private string itemsav4Field;
        
        private string itemsat4Field;
        
        private string itemsac5Field;
        
        private string itemsaq5Field;
        
        private string itemsav5Field;
        
        private string itemsat5Field;
        
        private string sslimiteField;
        
        private decimal descoutrosField;
        
        private string f7nField;
        
        private string f7dField;
        
        private string f7vField;
        
        private string f8nField;
        
        private string f8dField;
        
        private string f8vField;
        
        private string f9nField;
        
        private string f9dField;
        
        private string f9vField;
        
        private string f10nField;
        
        private string f10dField;
        
        private string f10vField;
        
        private string f11nField;
        
        private string f11dField;
        
        private string f11vField;
        
        private string f12nField;
        
        private string f12dField;
        
        private string f12vField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pass {
            get {
                return this.passField;
            }
            set {
                this.passField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prf {
            get {
                return this.prfField;
            }
            set {
                this.prfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string usr {
            get {
                return this.usrField;
            }
            set {
                this.usrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ctr {
            get {
                return this.ctrField;
            }
            set {
                this.ctrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cnpj {
            get {
                return this.cnpjField;
            }
            set {
                this.cnpjField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cnpjn {
            get {
                return this.cnpjnField;
            }
            set {
                this.cnpjnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ie {
            get {
                return this.ieField;
            }
            set {
                this.ieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string im {
            get {
                return this.imField;
            }
            set {
                this.imField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lgr {
            get {
                return this.lgrField;
            }
            set {
                this.lgrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cpl {
            get {
                return this.cplField;
            }
            set {
                this.cplField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bai {
            get {
                return this.baiField;
            }
            set {
                this.baiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string est {
            get {
                return this.estField;
            }
            set {
                this.estField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cep {
            get {
                return this.cepField;
            }
            set {
                this.cepField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fon {
            get {
                return this.fonField;
            }
            set {
                this.fonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dat {
            get {
                return this.datField;
            }
            set {
                this.datField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f1n {
            get {
                return this.f1nField;
            }
            set {
                this.f1nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f1d {
            get {
                return this.f1dField;
            }
            set {
                this.f1dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f1v {
            get {
                return this.f1vField;
            }
            set {
                this.f1vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f2n {
            get {
                return this.f2nField;
            }
            set {
                this.f2nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f2d {
            get {
                return this.f2dField;
            }
            set {
                this.f2dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f2v {
            get {
                return this.f2vField;
            }
            set {
                this.f2vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f3n {
            get {
                return this.f3nField;
            }
            set {
                this.f3nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f3d {
            get {
                return this.f3dField;
            }
            set {
                this.f3dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f3v {
            get {
                return this.f3vField;
            }
            set {
                this.f3vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f4n {
            get {
                return this.f4nField;
            }
            set {
                this.f4nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f4d {
            get {
                return this.f4dField;
            }
            set {
                this.f4dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f4v {
            get {
                return this.f4vField;
            }
            set {
                this.f4vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f5n {
            get {
                return this.f5nField;
            }
            set {
                this.f5nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f5d {
            get {
                return this.f5dField;
            }
            set {
                this.f5dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f5v {
            get {
                return this.f5vField;
            }
            set {
                this.f5vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f6n {
            get {
                return this.f6nField;
            }
            set {
                this.f6nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f6d {
            get {
                return this.f6dField;
            }
            set {
                this.f6dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f6v {
            get {
                return this.f6vField;
            }
            set {
                this.f6vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item2 {
            get {
                return this.item2Field;
            }
            set {
                this.item2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item3 {
            get {
                return this.item3Field;
            }
            set {
                this.item3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq1 {
            get {
                return this.aliq1Field;
            }
            set {
                this.aliq1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq2 {
            get {
                return this.aliq2Field;
            }
            set {
                this.aliq2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq3 {
            get {
                return this.aliq3Field;
            }
            set {
                this.aliq3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val1 {
            get {
                return this.val1Field;
            }
            set {
                this.val1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val2 {
            get {
                return this.val2Field;
            }
            set {
                this.val2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val3 {
            get {
                return this.val3Field;
            }
            set {
                this.val3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string loc {
            get {
                return this.locField;
            }
            set {
                this.locField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ret {
            get {
                return this.retField;
            }
            set {
                this.retField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string txt {
            get {
                return this.txtField;
            }
            set {
                this.txtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valtrib {
            get {
                return this.valtribField;
            }
            set {
                this.valtribField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal iss {
            get {
                return this.issField;
            }
            set {
                this.issField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal issret {
            get {
                return this.issretField;
            }
            set {
                this.issretField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal desci {
            get {
                return this.desciField;
            }
            set {
                this.desciField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal desco {
            get {
                return this.descoField;
            }
            set {
                this.descoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal binss {
            get {
                return this.binssField;
            }
            set {
                this.binssField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal birrf {
            get {
                return this.birrfField;
            }
            set {
                this.birrfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal bcsll {
            get {
                return this.bcsllField;
            }
            set {
                this.bcsllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal bpis {
            get {
                return this.bpisField;
            }
            set {
                this.bpisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal bcofins {
            get {
                return this.bcofinsField;
            }
            set {
                this.bcofinsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ainss {
            get {
                return this.ainssField;
            }
            set {
                this.ainssField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal airrf {
            get {
                return this.airrfField;
            }
            set {
                this.airrfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal acsll {
            get {
                return this.acsllField;
            }
            set {
                this.acsllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal apis {
            get {
                return this.apisField;
            }
            set {
                this.apisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal acofins {
            get {
                return this.acofinsField;
            }
            set {
                this.acofinsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal inss {
            get {
                return this.inssField;
            }
            set {
                this.inssField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal irrf {
            get {
                return this.irrfField;
            }
            set {
                this.irrfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal csll {
            get {
                return this.csllField;
            }
            set {
                this.csllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal pis {
            get {
                return this.pisField;
            }
            set {
                this.pisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal cofins {
            get {
                return this.cofinsField;
            }
            set {
                this.cofinsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item4 {
            get {
                return this.item4Field;
            }
            set {
                this.item4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item5 {
            get {
                return this.item5Field;
            }
            set {
                this.item5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item6 {
            get {
                return this.item6Field;
            }
            set {
                this.item6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item7 {
            get {
                return this.item7Field;
            }
            set {
                this.item7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string item8 {
            get {
                return this.item8Field;
            }
            set {
                this.item8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq4 {
            get {
                return this.aliq4Field;
            }
            set {
                this.aliq4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq5 {
            get {
                return this.aliq5Field;
            }
            set {
                this.aliq5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq6 {
            get {
                return this.aliq6Field;
            }
            set {
                this.aliq6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq7 {
            get {
                return this.aliq7Field;
            }
            set {
                this.aliq7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal aliq8 {
            get {
                return this.aliq8Field;
            }
            set {
                this.aliq8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val4 {
            get {
                return this.val4Field;
            }
            set {
                this.val4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val5 {
            get {
                return this.val5Field;
            }
            set {
                this.val5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val6 {
            get {
                return this.val6Field;
            }
            set {
                this.val6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val7 {
            get {
                return this.val7Field;
            }
            set {
                this.val7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal val8 {
            get {
                return this.val8Field;
            }
            set {
                this.val8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser1 {
            get {
                return this.iteser1Field;
            }
            set {
                this.iteser1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser2 {
            get {
                return this.iteser2Field;
            }
            set {
                this.iteser2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser3 {
            get {
                return this.iteser3Field;
            }
            set {
                this.iteser3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser4 {
            get {
                return this.iteser4Field;
            }
            set {
                this.iteser4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser5 {
            get {
                return this.iteser5Field;
            }
            set {
                this.iteser5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser6 {
            get {
                return this.iteser6Field;
            }
            set {
                this.iteser6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser7 {
            get {
                return this.iteser7Field;
            }
            set {
                this.iteser7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iteser8 {
            get {
                return this.iteser8Field;
            }
            set {
                this.iteser8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser1 {
            get {
                return this.alqser1Field;
            }
            set {
                this.alqser1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser2 {
            get {
                return this.alqser2Field;
            }
            set {
                this.alqser2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser3 {
            get {
                return this.alqser3Field;
            }
            set {
                this.alqser3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser4 {
            get {
                return this.alqser4Field;
            }
            set {
                this.alqser4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser5 {
            get {
                return this.alqser5Field;
            }
            set {
                this.alqser5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser6 {
            get {
                return this.alqser6Field;
            }
            set {
                this.alqser6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser7 {
            get {
                return this.alqser7Field;
            }
            set {
                this.alqser7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal alqser8 {
            get {
                return this.alqser8Field;
            }
            set {
                this.alqser8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser1 {
            get {
                return this.valser1Field;
            }
            set {
                this.valser1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser2 {
            get {
                return this.valser2Field;
            }
            set {
                this.valser2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser3 {
            get {
                return this.valser3Field;
            }
            set {
                this.valser3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser4 {
            get {
                return this.valser4Field;
            }
            set {
                this.valser4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser5 {
            get {
                return this.valser5Field;
            }
            set {
                this.valser5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser6 {
            get {
                return this.valser6Field;
            }
            set {
                this.valser6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser7 {
            get {
                return this.valser7Field;
            }
            set {
                this.valser7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal valser8 {
            get {
                return this.valser8Field;
            }
            set {
                this.valser8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paisest {
            get {
                return this.paisestField;
            }
            set {
                this.paisestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ssrecbr {
            get {
                return this.ssrecbrField;
            }
            set {
                this.ssrecbrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ssanexo {
            get {
                return this.ssanexoField;
            }
            set {
                this.ssanexoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ssdtini {
            get {
                return this.ssdtiniField;
            }
            set {
                this.ssdtiniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string percded {
            get {
                return this.percdedField;
            }
            set {
                this.percdedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsac1 {
            get {
                return this.itemsac1Field;
            }
            set {
                this.itemsac1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsaq1 {
            get {
                return this.itemsaq1Field;
            }
            set {
                this.itemsaq1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsav1 {
            get {
                return this.itemsav1Field;
            }
            set {
                this.itemsav1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsat1 {
            get {
                return this.itemsat1Field;
            }
            set {
                this.itemsat1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsac2 {
            get {
                return this.itemsac2Field;
            }
            set {
                this.itemsac2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsaq2 {
            get {
                return this.itemsaq2Field;
            }
            set {
                this.itemsaq2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsav2 {
            get {
                return this.itemsav2Field;
            }
            set {
                this.itemsav2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsat2 {
            get {
                return this.itemsat2Field;
            }
            set {
                this.itemsat2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsac3 {
            get {
                return this.itemsac3Field;
            }
            set {
                this.itemsac3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsaq3 {
            get {
                return this.itemsaq3Field;
            }
            set {
                this.itemsaq3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsav3 {
            get {
                return this.itemsav3Field;
            }
            set {
                this.itemsav3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsat3 {
            get {
                return this.itemsat3Field;
            }
            set {
                this.itemsat3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsac4 {
            get {
                return this.itemsac4Field;
            }
            set {
                this.itemsac4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsaq4 {
            get {
                return this.itemsaq4Field;
            }
            set {
                this.itemsaq4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsav4 {
            get {
                return this.itemsav4Field;
            }
            set {
                this.itemsav4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsat4 {
            get {
                return this.itemsat4Field;
            }
            set {
                this.itemsat4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsac5 {
            get {
                return this.itemsac5Field;
            }
            set {
                this.itemsac5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsaq5 {
            get {
                return this.itemsaq5Field;
            }
            set {
                this.itemsaq5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsav5 {
            get {
                return this.itemsav5Field;
            }
            set {
                this.itemsav5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string itemsat5 {
            get {
                return this.itemsat5Field;
            }
            set {
                this.itemsat5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sslimite {
            get {
                return this.sslimiteField;
            }
            set {
                this.sslimiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal descoutros {
            get {
                return this.descoutrosField;
            }
            set {
                this.descoutrosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f7n {
            get {
                return this.f7nField;
            }
            set {
                this.f7nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f7d {
            get {
                return this.f7dField;
            }
            set {
                this.f7dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f7v {
            get {
                return this.f7vField;
            }
            set {
                this.f7vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f8n {
            get {
                return this.f8nField;
            }
            set {
                this.f8nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f8d {
            get {
                return this.f8dField;
            }
            set {
                this.f8dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f8v {
            get {
                return this.f8vField;
            }
            set {
                this.f8vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f9n {
            get {
                return this.f9nField;
            }
            set {
                this.f9nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f9d {
            get {
                return this.f9dField;
            }
            set {
                this.f9dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f9v {
            get {
                return this.f9vField;
            }
            set {
                this.f9vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f10n {
            get {
                return this.f10nField;
            }
            set {
                this.f10nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f10d {
            get {
                return this.f10dField;
            }
            set {
                this.f10dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f10v {
            get {
                return this.f10vField;
            }
            set {
                this.f10vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f11n {
            get {
                return this.f11nField;
            }
            set {
                this.f11nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f11d {
            get {
                return this.f11dField;
            }
            set {
                this.f11dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f11v {
            get {
                return this.f11vField;
            }
            set {
                this.f11vField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f12n {
            get {
                return this.f12nField;
            }
            set {
                this.f12nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f12d {
            get {
                return this.f12dField;
            }
            set {
                this.f12dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string f12v {
            get {
                return this.f12vField;
            }
            set {
                this.f12vField = value;
            }
        }
    }
}
