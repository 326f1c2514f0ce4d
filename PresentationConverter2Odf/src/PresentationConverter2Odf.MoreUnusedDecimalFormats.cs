using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;


public static partial class PresentationConverter2Odf
{

    /// <summary>
    /// Registers the "#.##" decimal format lazily, once per run, and returns its handle. The double
    /// identifies the formatter for format-number; it is not a formatted value. For example,
    /// 3.14159 gives "3.14", and 2.5 gives "2.5" because '#' drops trailing zeros.
    /// </summary>
    private static double aca(XmlQueryRuntime w) {
        // The empty branch is the fast path. Once slot 527 is computed, the stored handle is
        // reused, so repeated calls never register a second formatter.
        if (w.IsGlobalComputed(527)) {
        }
        else {
            // The symbol string lists, in order: decimal point, grouping separator, percent,
            // per-mille, zero digit, digit, pattern separator and minus sign. "Infinity" and "NaN"
            // are the texts printed for those inputs. Several slots below hold the same pattern,
            // and each still gets its own registration and handle.
            w.SetGlobalValue(527, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        // The cast relies on slot 527 being set only here, always with a double.
        return ((double)(w.GetGlobalValue(527)));
    }
    
    /// <summary>
    /// Handle for "#": 3.7 gives "4".
    /// </summary>
    private static double acb(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(528)) {
        }
        else {
            w.SetGlobalValue(528, w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(528)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double acc(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(529)) {
        }
        else {
            w.SetGlobalValue(529, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(529)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acd(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(530)) {
        }
        else {
            w.SetGlobalValue(530, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(530)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ace(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(531)) {
        }
        else {
            w.SetGlobalValue(531, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(531)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acf(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(532)) {
        }
        else {
            w.SetGlobalValue(532, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(532)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acg(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(533)) {
        }
        else {
            w.SetGlobalValue(533, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(533)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ach(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(534)) {
        }
        else {
            w.SetGlobalValue(534, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(534)));
    }
    
    /// <summary>
    /// Handle for "#": 3.7 gives "4".
    /// </summary>
    private static double aci(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(535)) {
        }
        else {
            w.SetGlobalValue(535, w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(535)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double acj(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(536)) {
        }
        else {
            w.SetGlobalValue(536, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(536)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ack(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(537)) {
        }
        else {
            w.SetGlobalValue(537, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(537)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acl(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(538)) {
        }
        else {
            w.SetGlobalValue(538, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(538)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acm(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(539)) {
        }
        else {
            w.SetGlobalValue(539, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(539)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acn(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(540)) {
        }
        else {
            w.SetGlobalValue(540, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(540)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aco(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(541)) {
        }
        else {
            w.SetGlobalValue(541, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(541)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acp(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(542)) {
        }
        else {
            w.SetGlobalValue(542, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(542)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acq(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(543)) {
        }
        else {
            w.SetGlobalValue(543, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(543)));
    }
    
    /// <summary>
    /// Handle for "###", which formats like "#" because the three #s do not cap the digits: 1234.6
    /// gives "1235".
    /// </summary>
    private static double acr(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(544)) {
        }
        else {
            w.SetGlobalValue(544, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(544)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double acs(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(545)) {
        }
        else {
            w.SetGlobalValue(545, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(545)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double act(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(546)) {
        }
        else {
            w.SetGlobalValue(546, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(546)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acu(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(547)) {
        }
        else {
            w.SetGlobalValue(547, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(547)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acv(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(548)) {
        }
        else {
            w.SetGlobalValue(548, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(548)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acw(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(549)) {
        }
        else {
            w.SetGlobalValue(549, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(549)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acx(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(550)) {
        }
        else {
            w.SetGlobalValue(550, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(550)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acy(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(551)) {
        }
        else {
            w.SetGlobalValue(551, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(551)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double acz(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(552)) {
        }
        else {
            w.SetGlobalValue(552, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(552)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ada(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(553)) {
        }
        else {
            w.SetGlobalValue(553, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(553)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double adb(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(554)) {
        }
        else {
            w.SetGlobalValue(554, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(554)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double adc(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(555)) {
        }
        else {
            w.SetGlobalValue(555, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(555)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ade(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(556)) {
        }
        else {
            w.SetGlobalValue(556, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(556)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double adf(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(557)) {
        }
        else {
            w.SetGlobalValue(557, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(557)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double adg(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(558)) {
        }
        else {
            w.SetGlobalValue(558, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(558)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double adh(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(559)) {
        }
        else {
            w.SetGlobalValue(559, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(559)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adi(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(560)) {
        }
        else {
            w.SetGlobalValue(560, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(560)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adj(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(561)) {
        }
        else {
            w.SetGlobalValue(561, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(561)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adk(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(562)) {
        }
        else {
            w.SetGlobalValue(562, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(562)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adl(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(563)) {
        }
        else {
            w.SetGlobalValue(563, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(563)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adm(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(564)) {
        }
        else {
            w.SetGlobalValue(564, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(564)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adn(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(565)) {
        }
        else {
            w.SetGlobalValue(565, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(565)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ado(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(566)) {
        }
        else {
            w.SetGlobalValue(566, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(566)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adp(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(567)) {
        }
        else {
            w.SetGlobalValue(567, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(567)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adq(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(568)) {
        }
        else {
            w.SetGlobalValue(568, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(568)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adr(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(569)) {
        }
        else {
            w.SetGlobalValue(569, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(569)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ads(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(570)) {
        }
        else {
            w.SetGlobalValue(570, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(570)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adt(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(571)) {
        }
        else {
            w.SetGlobalValue(571, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(571)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adu(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(572)) {
        }
        else {
            w.SetGlobalValue(572, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(572)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adv(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(573)) {
        }
        else {
            w.SetGlobalValue(573, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(573)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double adw(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(574)) {
        }
        else {
            w.SetGlobalValue(574, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(574)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adx(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(575)) {
        }
        else {
            w.SetGlobalValue(575, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(575)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double ady(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(576)) {
        }
        else {
            w.SetGlobalValue(576, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(576)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double adz(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(577)) {
        }
        else {
            w.SetGlobalValue(577, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(577)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aea(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(578)) {
        }
        else {
            w.SetGlobalValue(578, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(578)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aeb(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(579)) {
        }
        else {
            w.SetGlobalValue(579, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(579)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aec(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(580)) {
        }
        else {
            w.SetGlobalValue(580, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(580)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aed(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(581)) {
        }
        else {
            w.SetGlobalValue(581, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(581)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aee(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(582)) {
        }
        else {
            w.SetGlobalValue(582, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(582)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aef(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(583)) {
        }
        else {
            w.SetGlobalValue(583, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(583)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aeg(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(584)) {
        }
        else {
            w.SetGlobalValue(584, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(584)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aeh(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(585)) {
        }
        else {
            w.SetGlobalValue(585, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(585)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aei(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(586)) {
        }
        else {
            w.SetGlobalValue(586, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(586)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aej(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(587)) {
        }
        else {
            w.SetGlobalValue(587, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(587)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aek(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(588)) {
        }
        else {
            w.SetGlobalValue(588, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(588)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double ael(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(589)) {
        }
        else {
            w.SetGlobalValue(589, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(589)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aem(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(590)) {
        }
        else {
            w.SetGlobalValue(590, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(590)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aen(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(591)) {
        }
        else {
            w.SetGlobalValue(591, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(591)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aeo(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(592)) {
        }
        else {
            w.SetGlobalValue(592, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(592)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aep(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(593)) {
        }
        else {
            w.SetGlobalValue(593, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(593)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aeq(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(594)) {
        }
        else {
            w.SetGlobalValue(594, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(594)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aer(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(595)) {
        }
        else {
            w.SetGlobalValue(595, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(595)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aes(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(596)) {
        }
        else {
            w.SetGlobalValue(596, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(596)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aet(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(597)) {
        }
        else {
            w.SetGlobalValue(597, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(597)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aeu(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(598)) {
        }
        else {
            w.SetGlobalValue(598, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(598)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aev(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(599)) {
        }
        else {
            w.SetGlobalValue(599, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(599)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aew(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(600)) {
        }
        else {
            w.SetGlobalValue(600, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(600)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aex(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(601)) {
        }
        else {
            w.SetGlobalValue(601, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(601)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double aey(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(602)) {
        }
        else {
            w.SetGlobalValue(602, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(602)));
    }
    
    /// <summary>
    /// Handle for "#.###": 3.14159 gives "3.142".
    /// </summary>
    private static double aez(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(603)) {
        }
        else {
            w.SetGlobalValue(603, w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(603)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double afa(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(604)) {
        }
        else {
            w.SetGlobalValue(604, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(604)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double afb(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(605)) {
        }
        else {
            w.SetGlobalValue(605, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(605)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double afc(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(606)) {
        }
        else {
            w.SetGlobalValue(606, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(606)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double afd(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(607)) {
        }
        else {
            w.SetGlobalValue(607, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(607)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double afe(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(608)) {
        }
        else {
            w.SetGlobalValue(608, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(608)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double aff(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(609)) {
        }
        else {
            w.SetGlobalValue(609, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(609)));
    }
    
    /// <summary>
    /// Handle for "#.##": 3.14159 gives "3.14".
    /// </summary>
    private static double afg(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(610)) {
        }
        else {
            w.SetGlobalValue(610, w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(610)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double afh(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(611)) {
        }
        else {
            w.SetGlobalValue(611, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(611)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double afi(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(612)) {
        }
        else {
            w.SetGlobalValue(612, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(612)));
    }
    
    /// <summary>
    /// Handle for "###": 1234.6 gives "1235".
    /// </summary>
    private static double afj(XmlQueryRuntime w) {
        if (w.IsGlobalComputed(613)) {
        }
        else {
            w.SetGlobalValue(613, w.XsltFunctions.RegisterDecimalFormatter("###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(w.GetGlobalValue(613)));
    }
}
