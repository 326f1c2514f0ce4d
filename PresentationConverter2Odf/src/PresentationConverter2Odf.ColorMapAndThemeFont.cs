public static partial class PresentationConverter2Odf {
  /// <summary>
  /// Writes one string to the runtime output for a list of mapped colour nodes. The first token in
  /// the fixed list below that equals any node's value selects an attribute of context, and that
  /// attribute's value is written.
  /// </summary>
  static void WriteMappedSchemeColor(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ClrMap) {
    System.Xml.XPath.XPathNavigator b=null;
    System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
    // The tokens are tried in this order, not in ClrMap order, so the earliest-listed token that
    // is present wins.
    string[] tokens={"tx1","tx2","dk2","dk1","lt1","lt2","bg1","bg2","accent1","accent2","accent3","accent4","accent5","accent6","hlink","folHlink"};
    int match=-1;
    // The outer loop stops at the first token with a hit. For example, node values
    // {"accent2","dk1"} give match 3 (dk1), because dk1 comes before accent2 in the token list.
    for(int indexToken=0; indexToken<tokens.Length && match<0; indexToken++){
      for(int indexClr=0; indexClr<ClrMap.Count; indexClr++){
        if(string.Equals(ClrMap[indexClr].Value,tokens[indexToken])){
          match=indexToken;
          break;
        }
      }
    }
    string variable;
    // When no token matches, the first node's raw value is used, or the empty string when the list
    // is empty.
    if(match<0){
      variable=ClrMap.Count>0 ? ClrMap[0].Value : "";
    }
    else{
      b=SyncToNavigator(b,context);
      // The attribute name index is 97 minus the token index, so tx1 (index 0) reads name 97 and
      // folHlink (index 15) reads name 82. A missing attribute yields the empty string.
      variable=b.MoveToAttribute(runtime.GetAtomizedName(97-match),runtime.GetAtomizedName(9)) ? b.Value : "";
    }
    // Exactly one string is written per call, even when it is empty.
    output.WriteStringUnchecked(variable);
  }
  /// <summary>
  /// Writes the typeface attribute found at the end of a five-level child-element path in a theme
  /// document. The "major" and "minor" branches differ only in the fourth step, name 101 versus
  /// 102. Any other fontType value writes nothing at all.
  /// </summary>
  static void WriteDefaultThemeFont(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator fontType) {
    // Each branch uses its own set of iterators, one for each level of the path.
    System.Xml.Xsl.Runtime.ElementContentIterator indexQ=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexR=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexS=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexT=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexU=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.XPath.XPathNavigator majorTypeface=null;
    System.Xml.Xsl.Runtime.ElementContentIterator indexW=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexX=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexZ=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexAa=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.Xsl.Runtime.ElementContentIterator indexAb=new System.Xml.Xsl.Runtime.ElementContentIterator();
    System.Xml.XPath.XPathNavigator minorTypeface=null;
    System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
    if(string.Equals(fontType.Value,"major")){
      System.Xml.Xsl.Runtime.XmlQueryOutput majorOutput = output;
      // When the data source is null, the search is skipped but the branch still writes an empty
      // string.
      System.Xml.XPath.XPathNavigator variable=runtime.ExternalContext.GetDataSource("ppt/theme/theme1.xml","file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/notesMaster.xsl");
      string variable2="";
      if(variable!=null){
        bool found=false;
        indexQ.Create(variable,runtime.GetAtomizedName(98),runtime.GetAtomizedName(12));
        // Every loop tests the found flag, so the whole nested search stops at the first
        // last-level element that has the attribute. Any later matches are ignored.
        while(!found && indexQ.MoveNext()){
          indexR.Create(indexQ.Current,runtime.GetAtomizedName(99),runtime.GetAtomizedName(12));
          while(!found && indexR.MoveNext()){
            indexS.Create(indexR.Current,runtime.GetAtomizedName(100),runtime.GetAtomizedName(12));
            while(!found && indexS.MoveNext()){
              indexT.Create(indexS.Current,runtime.GetAtomizedName(101),runtime.GetAtomizedName(12));
              while(!found && indexT.MoveNext()){
                indexU.Create(indexT.Current,runtime.GetAtomizedName(74),runtime.GetAtomizedName(12));
                while(!found && indexU.MoveNext()){
                  majorTypeface=SyncToNavigator(majorTypeface,indexU.Current);
                  // Last-level elements without the attribute are skipped, and the search goes on
                  // to the next candidate at any level.
                  if(majorTypeface.MoveToAttribute(runtime.GetAtomizedName(48),runtime.GetAtomizedName(9))){
                    variable2=majorTypeface.Value;
                    found=true;
                  }
                }
              }
            }
          }
        }
      }
      // This is written once, after the search, whether or not a value was found.
      majorOutput.WriteStringUnchecked(variable2);
    }
    else if(string.Equals(fontType.Value,"minor")){
      System.Xml.Xsl.Runtime.XmlQueryOutput minorOutput = output;
      System.Xml.XPath.XPathNavigator variable=runtime.ExternalContext.GetDataSource("ppt/theme/theme1.xml","file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/notesMaster.xsl");
      string variable2="";
      if(variable!=null){
        bool found=false;
        indexW.Create(variable,runtime.GetAtomizedName(98),runtime.GetAtomizedName(12));
        while(!found && indexW.MoveNext()){
          indexX.Create(indexW.Current,runtime.GetAtomizedName(99),runtime.GetAtomizedName(12));
          while(!found && indexX.MoveNext()){
            indexZ.Create(indexX.Current,runtime.GetAtomizedName(100),runtime.GetAtomizedName(12));
            while(!found && indexZ.MoveNext()){
              indexAa.Create(indexZ.Current,runtime.GetAtomizedName(102),runtime.GetAtomizedName(12));
              while(!found && indexAa.MoveNext()){
                indexAb.Create(indexAa.Current,runtime.GetAtomizedName(74),runtime.GetAtomizedName(12));
                while(!found && indexAb.MoveNext()){
                  minorTypeface=SyncToNavigator(minorTypeface,indexAb.Current);
                  if(minorTypeface.MoveToAttribute(runtime.GetAtomizedName(48),runtime.GetAtomizedName(9))){
                    variable2=minorTypeface.Value;
                    found=true;
                  }
                }
              }
            }
          }
        }
      }
      // As in the major branch, an empty string is written when no element has the attribute.
      minorOutput.WriteStringUnchecked(variable2);
    }
  }
}
