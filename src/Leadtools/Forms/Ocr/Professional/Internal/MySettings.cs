/*
 * Builds, once, a fixed table of 521 setting descriptors that lays out a tree of categories, up to
 * three levels deep, as one flat array. Each value entry comes from a typed factory (boolean,
 * enum, integer or string) with a dotted key and a display label. BeginCategory and EndCategory
 * entries bracket the groups, so the only way to recover the tree is to walk the array in index
 * order and track depth. The static constructor fills every slot before any code can read
 * Settings, and an entry's position is the only thing that ties it to its category. Blocks for
 * related output formats repeat the same entries under different key prefixes.
 */
namespace Leadtools.Forms.Ocr.Professional.Internal
{
    /// <summary>
    /// The class is static and has no access modifier, so it is internal to its assembly and cannot
    /// be instantiated. Its only members are the table and the constructor that fills it. It
    /// defines no lookup by key, so callers reach a descriptor by index or by scanning. A scan can
    /// touch up to 521 slots, including the 54 category markers, which a caller must step over or
    /// interpret.
    /// </summary>
    static class MySettings
    {
        /// <summary>
        /// The readonly modifier fixes which array the field refers to once the static constructor
        /// finishes, but the elements stay writable. Any code in the assembly can still assign
        /// Settings[i] or reorder entries, and every consumer sees the change because they all
        /// share this one array. Category membership comes only from where an entry sits between a
        /// BeginCategory and its EndCategory, so moving elements also moves entries between
        /// categories.
        /// </summary>
        public static readonly OcrSettingDescriptor[] Settings;

        /// <summary>
        /// The runtime runs this static constructor once, before the first read of Settings, and
        /// other threads wait until it finishes, so readers never see a partly filled array. If any
        /// factory call throws, the type fails to initialize, and every later access to MySettings
        /// raises TypeInitializationException instead of retrying. All 521 assignments run in the
        /// order written, so the whole cost is paid on first use even when a caller needs one
        /// entry.
        /// </summary>
        static MySettings()
        {
            // The length must equal the highest index written plus one: the last assignment
            // targets 520, so the length is 521. That is 54 category markers (27 begins and 27
            // ends) plus 467 value descriptors. Inserting an entry means raising this number and
            // renumbering every later index by hand. Writing past 520 throws
            // IndexOutOfRangeException inside the static constructor, and an index left unassigned
            // stays null, so anything walking the array would meet a null element.
            Settings = new OcrSettingDescriptor[521];

            // The constant supplies both the key and the display label of this top-level category,
            // so the two are equal here. The matching end marker at slot 26 spells
            // "End:Recognition" as a separate literal instead of building it from the constant.
            // Changing the constant alone would therefore leave the end marker naming the old key.
            const string RecognitionCategory = "Recognition";
            // Slots 0 through 26 form this category. Seven value entries sit directly inside it
            // (slots 1 to 7), followed by three subcategories at 8–14, 15–17 and 18–25. Only
            // position says that slot 7 belongs here while slot 9 belongs to the first
            // subcategory. An entry inserted between 13 and 14 would join that subcategory
            // whatever prefix its key carried.
            Settings[0] = OcrSettingDescriptor.BeginCategory(RecognitionCategory, RecognitionCategory);
            // FromBoolean receives only a key and a label, with no default, unit or range, unlike
            // FromInteger and FromString further down. Here the key begins with the enclosing
            // category's key. That prefix is what keeps keys distinct where later categories reuse
            // the same final segment, such as Bullets or HeadersFooters.
            Settings[1] = OcrSettingDescriptor.FromBoolean("Recognition.SpaceIsValidCharacter", "A space is a valid character in recognition, otherwise ignore all spaces");
            // This is the only FromEnum call in the table whose third argument is true; every
            // other enum descriptor passes false. The choices arrive as one comma-separated string
            // of seven names instead of a typed enum. Renaming, adding or reordering a choice
            // therefore means editing string text, and the compiler checks nothing about it.
            Settings[2] = OcrSettingDescriptor.FromEnum("Recognition.DefaultCharacterFilter", "Default fill character", true, "None,Digit,Uppercase,Lowercase,Punctuation,Miscellaneous,Plus");
            Settings[3] = OcrSettingDescriptor.FromBoolean("Recognition.ForceSingleColumn", "Force single column");
            Settings[4] = OcrSettingDescriptor.FromBoolean("Recognition.DetectNonGriddedTable", "Detect Non-gridded table");
            Settings[5] = OcrSettingDescriptor.FromBoolean("Recognition.EnableMorFaxMode", "Enable MOR FAX mode");
            // Three comma-separated choices. Nothing in the call names a default, and the false
            // flag matches every enum entry except the one at slot 2.
            Settings[6] = OcrSettingDescriptor.FromEnum("Recognition.RecognitionModuleTradeoff", "Recognition module tradeoff", false, "Accurate,Balanced,Fast");
            Settings[7] = OcrSettingDescriptor.FromBoolean("Recognition.UseTotalPageProgressPercentage", "Report total percentage of completion in Recognize");
            // The key and the label of this subcategory differ. The end marker at slot 14 is built
            // from the key, "End:" followed by "Recognition.IcrNumeral", not from the label. Depth
            // here is two, since slot 0 is still open. Its five entries at slots 9 to 13 are one
            // enum, three integers and one boolean.
            Settings[8] = OcrSettingDescriptor.BeginCategory("Recognition.IcrNumeral", "ICR Numerial");
            Settings[9] = OcrSettingDescriptor.FromEnum("Recognition.IcrNumeral.Style", "Handprint style", false, "Euro,US");
            // The three box-data integers share the unit text "1/1200 inches" and the range 0 to
            // int.MaxValue. Read with that unit, 1200 is one inch and 600 is half an inch, and the
            // upper bound of 2,147,483,647 sets no practical ceiling. Their keys carry a
            // CharacterBoxData segment, but no category has that name. The entries belong to
            // IcrNumeral by position, and the extra segment exists only in the key text.
            Settings[10] = OcrSettingDescriptor.FromInteger("Recognition.IcrNumeral.CharacterBoxData.Height", "Character box data height", "1/1200 inches", 0, int.MaxValue);
            Settings[11] = OcrSettingDescriptor.FromInteger("Recognition.IcrNumeral.CharacterBoxData.Width", "Character box data width", "1/1200 inches", 0, int.MaxValue);
            Settings[12] = OcrSettingDescriptor.FromInteger("Recognition.IcrNumeral.CharacterBoxData.LeadingSpaces", "Character box data leading spaces", "1/1200 inches", 0, int.MaxValue);
            Settings[13] = OcrSettingDescriptor.FromBoolean("Recognition.IcrNumeral.EnableSpaceInclusion", "Enable space inclusion");
            Settings[14] = OcrSettingDescriptor.EndCategory("End:Recognition.IcrNumeral");
            // A category holding a single entry: the begin marker at 15, the boolean at 16 and the
            // end marker at 17. Any one-entry category costs three slots of the array this way.
            Settings[15] = OcrSettingDescriptor.BeginCategory("Recognition.Zoning", "Zoning settings");
            Settings[16] = OcrSettingDescriptor.FromBoolean("Recognition.Zoning.DisableMultiThreading", "Disable multi-threading while zoning");
            Settings[17] = OcrSettingDescriptor.EndCategory("End:Recognition.Zoning");
            // The last subcategory of Recognition spans slots 18 to 25 and holds six entries:
            // three enums, one boolean and two bounded integers. It closes at 25 and Recognition
            // closes at 26, in that order. Markers nest like brackets, inner group first. Swapping
            // those two markers would end Recognition while PreProcessing was still open.
            Settings[18] = OcrSettingDescriptor.BeginCategory("Recognition.PreProcessing", "Pre-Processing");
            // Five choices. This list and the lists of the next two enums each occur only once in
            // the table, so changing them affects no other entry.
            Settings[19] = OcrSettingDescriptor.FromEnum("Recognition.PreProcessing.BinarizationMode", "Binarization Mode", false, "Auto,Set,No,Global,Gray");
            Settings[20] = OcrSettingDescriptor.FromEnum("Recognition.PreProcessing.InvertMode", "Invert Mode", false, "No,Yes,Auto");
            Settings[21] = OcrSettingDescriptor.FromEnum("Recognition.PreProcessing.RotationMode", "Rotation Mode", false, "Auto,No,Right,Down,Left");
            Settings[22] = OcrSettingDescriptor.FromBoolean("Recognition.PreProcessing.EnableDespeckleMode", "Enable Despeckle Mode");
            // Brightness is bounded to 0..100 and Threshold to 0..255, the span of one 8-bit
            // value, unlike the open-ended integers above. Neither carries unit text. The bounds
            // are only arguments to the factory, so whether an out-of-range value such as 256 is
            // refused depends on FromInteger, and the table does not check it again.
            Settings[23] = OcrSettingDescriptor.FromInteger("Recognition.PreProcessing.Brightness", "Brightness", "", 0, 100);
            Settings[24] = OcrSettingDescriptor.FromInteger("Recognition.PreProcessing.Threshold", "Threshold", "", 0, 255);
            Settings[25] = OcrSettingDescriptor.EndCategory("End:Recognition.PreProcessing");
            // Closes the outermost group opened at slot 0. From slot 27 on the depth is back to
            // zero until the next top-level category opens.
            Settings[26] = OcrSettingDescriptor.EndCategory("End:Recognition");
            
            // Same pattern as the first category: a constant supplies both key and label, and the
            // end marker at slot 30 is a separate literal that does not follow the constant if it
            // changes. The group holds only two string entries, at slots 28 and 29.
            const string LanguageCategory = "Language";
            Settings[27] = OcrSettingDescriptor.BeginCategory(LanguageCategory, LanguageCategory);
            // Both strings pass true and 1024, the same two trailing arguments as every FromString
            // call in the table, including the document-property strings repeated across output
            // formats. The values are not drawn from a shared constant, so changing them for all
            // strings means editing each call.
            Settings[28] = OcrSettingDescriptor.FromString("Language.LanguagesPlusCharacters", "Language plus characters", true, 1024);
            Settings[29] = OcrSettingDescriptor.FromString("Language.FilterPlusCharacters", "Filter plus characters", true, 1024);
            Settings[30] = OcrSettingDescriptor.EndCategory("End:Language");
            // The third and last top-level category opens at 31 and closes at 520, the final slot.
            // It spans 490 slots, more than nine tenths of the array. Its label "Save" differs
            // from its key, and its end marker uses the key. Inside are two direct entries and one
            // subcategory, DocumentFormat, which holds every per-format group.
            Settings[31] = OcrSettingDescriptor.BeginCategory("SaveDocument", "Save");
            // Six choices. The identical list string occurs seven times in the table: here and as
            // the OutputMode entry at slots 340, 369, 398, 427, 456 and 513. Each copy is an
            // independent literal, so adding a choice to one leaves the others unchanged.
            Settings[32] = OcrSettingDescriptor.FromEnum("SaveDocument.FormatLevel", "Format level", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            // The key has a Save segment between SaveDocument and Results, but no category with
            // the key SaveDocument.Save exists. The entry belongs directly to SaveDocument because
            // it sits after slot 31 and before the subcategory that opens at 34. For this entry,
            // key prefix and enclosing category are not the same thing.
            Settings[33] = OcrSettingDescriptor.FromBoolean("SaveDocument.Save.Results", "Enable saving results");
            // DocumentFormat, spanning slots 34 to 519, has no entries of its own, only 20 format
            // subcategories, each three levels deep under SaveDocument. Together they hold 444 of
            // the 467 value entries. Final segments recur from one format to the next, so only the
            // full dotted key tells one Bullets entry from another.
            Settings[34] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat", "DocumentFormat");
            // This block runs from slot 35 to 50: 14 entries plus two markers, 16 slots in all.
            // The blocks opened at 51 and 67 repeat the same 14 final segments in the same order,
            // with the same factories and arguments. Each entry there therefore sits exactly 16 or
            // 32 slots after its counterpart here; DocTitle, for example, is at 44, 60 and 76.
            Settings[35] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Excel2000", "Excel2000");
            // Second 14-entry block, 16 slots after the first. Entries keep that fixed offset only
            // while the two blocks hold the same entries in the same order.
            Settings[36] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2000.Bullets", "Bullets");
            // Eight document-property strings follow, Author through Title. The same eight final
            // segments, with the same true and 1024 arguments, appear in eight format categories:
            // these three 14-entry blocks and the five 27-entry blocks starting at slot 321,
            // making 64 such calls in all.
            Settings[37] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocAuthor", "Author", true, 1024);
            Settings[38] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocCategory", "Category", true, 1024);
            Settings[39] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocComments", "Comments", true, 1024);
            Settings[40] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocCompany", "Company", true, 1024);
            Settings[41] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocKeywords", "Keywords", true, 1024);
            Settings[42] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocManager", "Manager", true, 1024);
            Settings[43] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocSubject", "Subject", true, 1024);
            Settings[44] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.DocTitle", "Title", true, 1024);
            // This six-name HeadersFooters list is repeated word for word in each of the 20 format
            // categories, one entry per category, always as FromEnum with false. Each copy is its
            // own literal, so keeping the choices the same across formats means editing all 20.
            Settings[45] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Excel2000.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[46] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.OverviewSheetName", "Overview Sheet Name", true, 1024);
            Settings[47] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2000.PageBreaks", "Page Breaks");
            Settings[48] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2000.PageColor", "Page Color");
            Settings[49] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2000.SheetNamePrefix", "Sheet Name Prefix", true, 1024);
            Settings[50] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Excel2000");
            Settings[51] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Excel2007", "Excel2007");
            // Third 14-entry block, 32 slots after the first. Closing it at slot 82 brings depth
            // back to two, inside DocumentFormat.
            Settings[52] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2007.Bullets", "Bullets");
            Settings[53] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocAuthor", "Author", true, 1024);
            Settings[54] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocCategory", "Category", true, 1024);
            Settings[55] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocComments", "Comments", true, 1024);
            Settings[56] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocCompany", "Company", true, 1024);
            Settings[57] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocKeywords", "Keywords", true, 1024);
            Settings[58] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocManager", "Manager", true, 1024);
            Settings[59] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocSubject", "Subject", true, 1024);
            Settings[60] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.DocTitle", "Title", true, 1024);
            Settings[61] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Excel2007.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[62] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.OverviewSheetName", "Overview Sheet Name", true, 1024);
            Settings[63] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2007.PageBreaks", "Page Breaks");
            Settings[64] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel2007.PageColor", "Page Color");
            Settings[65] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel2007.SheetNamePrefix", "Sheet Name Prefix", true, 1024);
            Settings[66] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Excel2007");
            Settings[67] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Excel97", "Excel97");
            // An 11-entry block, slots 83 to 95. The block opened at 96 keeps these 11 final
            // segments in the same relative order, adds CharColors and CharSpacing after Bullets
            // and Styles at the end, and so holds 14. Unlike the three blocks above, the two do
            // not line up at a fixed offset.
            Settings[68] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel97.Bullets", "Bullets");
            Settings[69] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocAuthor", "Author", true, 1024);
            Settings[70] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocCategory", "Category", true, 1024);
            Settings[71] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocComments", "Comments", true, 1024);
            Settings[72] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocCompany", "Company", true, 1024);
            // Three choices. This IndexPage list occurs only in this block and the next one, at
            // slots 88 and 103.
            Settings[73] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocKeywords", "Keywords", true, 1024);
            Settings[74] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocManager", "Manager", true, 1024);
            Settings[75] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocSubject", "Subject", true, 1024);
            Settings[76] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.DocTitle", "Title", true, 1024);
            Settings[77] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Excel97.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[78] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.OverviewSheetName", "Overview Sheet Name", true, 1024);
            Settings[79] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel97.PageBreaks", "Page Breaks");
            Settings[80] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Excel97.PageColor", "Page Color");
            // Among the 14 entries is Styles at slot 110. The same boolean appears in the five
            // 27-entry blocks and in no other format category.
            Settings[81] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Excel97.SheetNamePrefix", "Sheet Name Prefix", true, 1024);
            Settings[82] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Excel97");
            Settings[83] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Html32", "Html32");
            Settings[84] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.Bullets", "Bullets");
            Settings[85] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.Crossrefs", "Crossrefs");
            Settings[86] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Html32.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[87] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.HRBetweenSections", "HR Between Sections");
            Settings[88] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Html32.IndexPage", "Index Page", false, "No,Simple,Frame");
            Settings[89] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.LineBreaks", "Line Breaks");
            Settings[90] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html32.NavNextText", "Navigate Next Text", true, 1024);
            Settings[91] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html32.NavPrevText", "Navigate Previous Text", true, 1024);
            Settings[92] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html32.NavTOCText", "Navigate Topic Text", true, 1024);
            Settings[93] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.PageBreaks", "Page Breaks");
            Settings[94] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html32.PutItSubdirectory", "Put It Subdirectory");
            Settings[95] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Html32");
            Settings[96] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Html40", "Html40");
            // Five entries, slots 112 to 118, the fewest of any format category: two booleans, two
            // enums and a final boolean.
            Settings[97] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.Bullets", "Bullets");
            Settings[98] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.CharColors", "Char Colors");
            Settings[99] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.CharSpacing", "Char Spacing");
            Settings[100] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.Crossrefs", "Crossrefs");
            // Seven choices, five of them numeric names. Because the list is a single string,
            // those numbers reach the factory as text. The same list occurs in 11 categories, at
            // slots 116, 161, 211, 264, 312, 343, 372, 401, 430, 459 and 515.
            Settings[101] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Html40.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[102] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.HRBetweenSections", "HR Between Sections");
            Settings[103] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Html40.IndexPage", "Index Page", false, "No,Simple,Frame");
            // First of four PDF-family blocks. They share a 36-entry head, slots 120 to 155 here,
            // repeated in the same order at 171–206, 222–257 and 271–306. A head entry's
            // counterparts therefore lie 51, 102 and 151 slots later; SignatureType at 150
            // reappears at 201, 252 and 301. This block holds 49 entries, 51 slots with its
            // markers.
            Settings[104] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.LineBreaks", "Line Breaks");
            Settings[105] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html40.NavNextText", "Navigate Next Text", true, 1024);
            Settings[106] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html40.NavPrevText", "Navigate Previous Text", true, 1024);
            Settings[107] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Html40.NavTOCText", "Navigate Topic Text", true, 1024);
            Settings[108] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.PageBreaks", "Page Breaks");
            // Ten choices in one string. A choice containing a space stays whole because only
            // commas separate the names. The identical list recurs in each PDF-family block, at
            // slots 175, 226 and 275.
            Settings[109] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.PutItSubdirectory", "Put It Subdirectory");
            Settings[110] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Html40.Styles", "Styles");
            Settings[111] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Html40");
            Settings[112] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.InfoPath", "InfoPath");
            Settings[113] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.InfoPath.Bullets", "Bullets");
            Settings[114] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.InfoPath.Crossrefs", "Crossrefs");
            Settings[115] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.InfoPath.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[116] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.InfoPath.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[117] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.InfoPath.RuleLines", "Rule Lines");
            Settings[118] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.InfoPath");
            Settings[119] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Pdf", "Pdf");
            Settings[120] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.AdditionalFonts", "Additional Fonts");
            // AppendFrom and AppendFromPassword are strings. AppendFrom also appears in each of
            // the four text blocks (slots 468, 477, 487 and 498), where it follows a boolean
            // Append entry that the PDF blocks do not have.
            Settings[121] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.AppendFrom", "Append From", true, 1024);
            Settings[122] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.AppendFromPassword", "Append From Password", true, 1024);
            Settings[123] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.ColorQuality", "Color Quality", false, "Minimum,Good,Lossless");
            Settings[124] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.Compatibility", "Compatibility", false, "ForceSize,ForceQuality,PDF 1.5,PDF1.4,PDF1.3,PDF1.2,PDF1.1,PDF1.0,PDF-A,PDF1.6");
            Settings[125] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.CompForContents", "Compression For Contents");
            Settings[126] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.CompForTTF", "Compression for TIF");
            Settings[127] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.UseFlate", "Use Flate");
            Settings[128] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.UseJBIG2", "Use JBIG2");
            Settings[129] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.UseJPEG2000", "Use JPEG 2000");
            Settings[130] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.UseLZWInsteadOfFlate", "Use LZW Instead Of Flate");
            Settings[131] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.DropCaps", "Drop Caps");
            Settings[132] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.Outline", "Outline");
            Settings[133] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.OutlineNumbering", "Outline Numbering");
            Settings[134] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.OutlinePageName", "Outline Page Name", true, 1024);
            Settings[135] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.PDFFormVisuality", "PDF Form Visuality");
            // URLBackground and URLForeground take integers from 0 to int.MaxValue with no unit
            // text. Each has a boolean Def counterpart in this block. URLForegroundDef comes right
            // after, at 153, but URLBackgroundDef sits at 166, outside the shared head, so the two
            // pairs are not laid out alike.
            Settings[136] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableAdd", "Enable Add");
            Settings[137] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableAssemble", "Enable Assemble");
            Settings[138] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableCopy", "Enable Copy");
            Settings[139] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableExtract", "Enable Extract");
            // UseMRC, with four choices, closes the 36-entry head shared by all four PDF-family
            // blocks. The head holds 21 booleans, 7 strings, 6 enums and 2 integers. From the next
            // entry on the blocks differ, so the fixed offsets of 51, 102 and 151 hold only up to
            // this point.
            Settings[140] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableForms", "Enable Forms");
            // The 13-entry tail begins here. The block opened at 270 repeats it unchanged. The
            // block at 170 drops Bullets and adds ShowSubstitutes before URLBackgroundDef. The
            // block at 221 drops PDFThumbnail, ShowBackgroundImage and ShowText, adds FieldCodes,
            // and places PDFForms before Pictures.
            Settings[141] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnableModify", "Enable Modify");
            Settings[142] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnablePrint", "Enable Print");
            Settings[143] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.EnablePrintQ", "Enable Print Q");
            Settings[144] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.OwnerPassword", "Owner Password", true, 1024);
            Settings[145] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.PDFSecurity", "Security", false, "None,40Bits,128Bits");
            Settings[146] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.UserPassword", "User Password", true, 1024);
            Settings[147] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.PictureColor", "Picture Color", false, "Original,BlackAndWhite,Grayscale,24BPP");
            Settings[148] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.CertificateDescription", "Certificate Description", true, 1024);
            Settings[149] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Pdf.CertificateSHA1", "Certificate SHA1", true, 1024);
            Settings[150] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.SignatureType", "Signature Type", false, "None,Pklite,Verisign");
            Settings[151] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.Pdf.URLBackground", "URL Background", "", 0, int.MaxValue);
            Settings[152] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.Pdf.URLForeground", "URL Foreground", "", 0, int.MaxValue);
            Settings[153] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.URLForegroundDef", "URL Foreground Default");
            Settings[154] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.URLUnderline", "URL Underline");
            // Second PDF-family block, slots 170 to 220. Its tail differs from the first block's,
            // but it also holds 49 entries, so it occupies 51 slots too. That is why the next
            // block opens 51 slots later, at 221.
            Settings[155] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.UseMRC", "Use MRC", false, "No,Minimum,Good,Lossless");
            Settings[156] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.Bullets", "Bullets");
            Settings[157] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.Crossrefs", "Crossrefs");
            Settings[158] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[159] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.NeedTaggedInfo", "Need Tagged Info");
            Settings[160] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.PDFThumbnail", "PDF Thumbnail");
            Settings[161] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Pdf.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[162] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.PDFForms", "PDF Forms");
            Settings[163] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.ShowBackgroundImage", "Show Background Image");
            Settings[164] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.ShowText", "Show Text");
            Settings[165] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.RuleLines", "Rule Lines");
            Settings[166] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.URLBackgroundDef", "URL Background Default");
            Settings[167] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.URLHighlight", "URL Highlight");
            Settings[168] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Pdf.Linearized", "Linearized PDF");
            Settings[169] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Pdf");
            Settings[170] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.PdfText", "PdfText");
            Settings[171] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.AdditionalFonts", "Additional Fonts");
            Settings[172] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.AppendFrom", "Append From", true, 1024);
            Settings[173] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.AppendFromPassword", "Append From Password", true, 1024);
            Settings[174] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.ColorQuality", "Color Quality", false, "Minimum,Good,Lossless");
            Settings[175] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.Compatibility", "Compatibility", false, "ForceSize,ForceQuality,PDF 1.5,PDF1.4,PDF1.3,PDF1.2,PDF1.1,PDF1.0,PDF-A,PDF1.6");
            Settings[176] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.CompForContents", "Compression For Contents");
            Settings[177] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.CompForTTF", "Compression for TIF");
            Settings[178] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.UseFlate", "Use Flate");
            Settings[179] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.UseJBIG2", "Use JBIG2");
            Settings[180] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.UseJPEG2000", "Use JPEG 2000");
            Settings[181] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.UseLZWInsteadOfFlate", "Use LZW Instead Of Flate");
            Settings[182] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.DropCaps", "Drop Caps");
            Settings[183] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.Outline", "Outline");
            Settings[184] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.OutlineNumbering", "Outline Numbering");
            Settings[185] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.OutlinePageName", "Outline Page Name", true, 1024);
            Settings[186] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.PDFFormVisuality", "PDF Form Visuality");
            Settings[187] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableAdd", "Enable Add");
            Settings[188] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableAssemble", "Enable Assemble");
            Settings[189] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableCopy", "Enable Copy");
            Settings[190] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableExtract", "Enable Extract");
            Settings[191] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableForms", "Enable Forms");
            // The tail here starts with Crossrefs because this block has no Bullets entry.
            // ShowSubstitutes at slot 216 makes up the count, keeping the block at 49 entries.
            Settings[192] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnableModify", "Enable Modify");
            Settings[193] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnablePrint", "Enable Print");
            Settings[194] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.EnablePrintQ", "Enable Print Q");
            Settings[195] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.OwnerPassword", "Owner Password", true, 1024);
            Settings[196] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.PDFSecurity", "Security", false, "None,40Bits,128Bits");
            Settings[197] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.UserPassword", "User Password", true, 1024);
            Settings[198] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.PictureColor", "Picture Color", false, "Original,BlackAndWhite,Grayscale,24BPP");
            Settings[199] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.CertificateDescription", "Certificate Description", true, 1024);
            Settings[200] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfText.CertificateSHA1", "Certificate SHA1", true, 1024);
            // ShowSubstitutes occurs in no other category in the table.
            Settings[201] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.SignatureType", "Signature Type", false, "None,Pklite,Verisign");
            Settings[202] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfText.URLBackground", "URL Background", "", 0, int.MaxValue);
            Settings[203] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfText.URLForeground", "URL Foreground", "", 0, int.MaxValue);
            Settings[204] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.URLForegroundDef", "URL Foreground Default");
            Settings[205] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.URLUnderline", "URL Underline");
            // Third PDF-family block, slots 221 to 269. It holds 47 entries and so takes 49 slots,
            // two fewer than its neighbours. That is why the fourth block opens at 270, 49 slots
            // after this one, and why its head sits 151 slots after the first block's instead of
            // 153.
            Settings[206] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.UseMRC", "Use MRC", false, "No,Minimum,Good,Lossless");
            Settings[207] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.Crossrefs", "Crossrefs");
            Settings[208] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[209] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.NeedTaggedInfo", "Need Tagged Info");
            Settings[210] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.PDFThumbnail", "PDF Thumbnail");
            Settings[211] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfText.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[212] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.PDFForms", "PDF Forms");
            Settings[213] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.ShowBackgroundImage", "Show Background Image");
            Settings[214] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.ShowText", "Show Text");
            Settings[215] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.RuleLines", "Rule Lines");
            Settings[216] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.ShowSubstitutes", "Show Substitutes");
            Settings[217] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.URLBackgroundDef", "URL Background Default");
            Settings[218] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.URLHighlight", "URL Highlight");
            Settings[219] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfText.Linearized", "Linearized PDF");
            Settings[220] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.PdfText");
            Settings[221] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.PdfEdited", "PdfEdited");
            Settings[222] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.AdditionalFonts", "Additional Fonts");
            Settings[223] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.AppendFrom", "Append From", true, 1024);
            Settings[224] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.AppendFromPassword", "Append From Password", true, 1024);
            Settings[225] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.ColorQuality", "Color Quality", false, "Minimum,Good,Lossless");
            Settings[226] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.Compatibility", "Compatibility", false, "ForceSize,ForceQuality,PDF 1.5,PDF1.4,PDF1.3,PDF1.2,PDF1.1,PDF1.0,PDF-A,PDF1.6");
            Settings[227] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.CompForContents", "Compression For Contents");
            Settings[228] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.CompForTTF", "Compression for TIF");
            Settings[229] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.UseFlate", "Use Flate");
            Settings[230] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.UseJBIG2", "Use JBIG2");
            Settings[231] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.UseJPEG2000", "Use JPEG 2000");
            Settings[232] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.UseLZWInsteadOfFlate", "Use LZW Instead Of Flate");
            Settings[233] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.DropCaps", "Drop Caps");
            Settings[234] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.Outline", "Outline");
            Settings[235] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.OutlineNumbering", "Outline Numbering");
            Settings[236] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.OutlinePageName", "Outline Page Name", true, 1024);
            Settings[237] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.PDFFormVisuality", "PDF Form Visuality");
            Settings[238] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableAdd", "Enable Add");
            Settings[239] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableAssemble", "Enable Assemble");
            Settings[240] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableCopy", "Enable Copy");
            Settings[241] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableExtract", "Enable Extract");
            Settings[242] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableForms", "Enable Forms");
            Settings[243] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnableModify", "Enable Modify");
            Settings[244] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnablePrint", "Enable Print");
            // FieldCodes is the only entry in this tail that the other PDF-family blocks lack.
            // Outside the PDF family it appears in each of the five 27-entry blocks, at slots 337,
            // 366, 395, 424 and 453.
            Settings[245] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.EnablePrintQ", "Enable Print Q");
            Settings[246] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.OwnerPassword", "Owner Password", true, 1024);
            Settings[247] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.PDFSecurity", "Security", false, "None,40Bits,128Bits");
            Settings[248] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.UserPassword", "User Password", true, 1024);
            Settings[249] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.PictureColor", "Picture Color", false, "Original,BlackAndWhite,Grayscale,24BPP");
            Settings[250] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.CertificateDescription", "Certificate Description", true, 1024);
            Settings[251] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfEdited.CertificateSHA1", "Certificate SHA1", true, 1024);
            Settings[252] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.SignatureType", "Signature Type", false, "None,Pklite,Verisign");
            Settings[253] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfEdited.URLBackground", "URL Background", "", 0, int.MaxValue);
            Settings[254] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfEdited.URLForeground", "URL Foreground", "", 0, int.MaxValue);
            // Fourth PDF-family block, slots 270 to 320. It matches the first block entry for
            // entry: the same 49 final segments in the same order, each 151 slots after its
            // counterpart, as with Linearized at 168 and 319.
            Settings[255] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.URLForegroundDef", "URL Foreground Default");
            Settings[256] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.URLUnderline", "URL Underline");
            Settings[257] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.UseMRC", "Use MRC", false, "No,Minimum,Good,Lossless");
            Settings[258] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.Bullets", "Bullets");
            Settings[259] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.Crossrefs", "Crossrefs");
            Settings[260] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.FieldCodes", "Field Codes");
            Settings[261] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[262] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.NeedTaggedInfo", "Need Tagged Info");
            Settings[263] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.PDFForms", "PDF Forms");
            Settings[264] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfEdited.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[265] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.RuleLines", "Rule Lines");
            Settings[266] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.URLBackgroundDef", "URL Background Default");
            Settings[267] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.URLHighlight", "URL Highlight");
            Settings[268] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfEdited.Linearized", "Linearized PDF");
            Settings[269] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.PdfEdited");
            Settings[270] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.PdfWithImageSubstitutes", "PdfWithImageSubstitutes");
            Settings[271] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AdditionalFonts", "Additional Fonts");
            Settings[272] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AppendFrom", "Append From", true, 1024);
            Settings[273] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AppendFromPassword", "Append From Password", true, 1024);
            Settings[274] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ColorQuality", "Color Quality", false, "Minimum,Good,Lossless");
            Settings[275] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Compatibility", "Compatibility", false, "ForceSize,ForceQuality,PDF 1.5,PDF1.4,PDF1.3,PDF1.2,PDF1.1,PDF1.0,PDF-A,PDF1.6");
            Settings[276] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CompForContents", "Compression For Contents");
            Settings[277] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CompForTTF", "Compression for TIF");
            Settings[278] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseFlate", "Use Flate");
            Settings[279] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseJBIG2", "Use JBIG2");
            Settings[280] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseJPEG2000", "Use JPEG 2000");
            Settings[281] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseLZWInsteadOfFlate", "Use LZW Instead Of Flate");
            Settings[282] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.DropCaps", "Drop Caps");
            Settings[283] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Outline", "Outline");
            Settings[284] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OutlineNumbering", "Outline Numbering");
            Settings[285] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OutlinePageName", "Outline Page Name", true, 1024);
            Settings[286] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFFormVisuality", "PDF Form Visuality");
            Settings[287] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableAdd", "Enable Add");
            Settings[288] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableAssemble", "Enable Assemble");
            Settings[289] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableCopy", "Enable Copy");
            Settings[290] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableExtract", "Enable Extract");
            Settings[291] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableForms", "Enable Forms");
            Settings[292] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableModify", "Enable Modify");
            Settings[293] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnablePrint", "Enable Print");
            Settings[294] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnablePrintQ", "Enable Print Q");
            Settings[295] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OwnerPassword", "Owner Password", true, 1024);
            Settings[296] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFSecurity", "Security", false, "None,40Bits,128Bits");
            Settings[297] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UserPassword", "User Password", true, 1024);
            Settings[298] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PictureColor", "Picture Color", false, "Original,BlackAndWhite,Grayscale,24BPP");
            Settings[299] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CertificateDescription", "Certificate Description", true, 1024);
            Settings[300] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CertificateSHA1", "Certificate SHA1", true, 1024);
            Settings[301] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.SignatureType", "Signature Type", false, "None,Pklite,Verisign");
            Settings[302] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLBackground", "URL Background", "", 0, int.MaxValue);
            Settings[303] = OcrSettingDescriptor.FromInteger("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLForeground", "URL Foreground", "", 0, int.MaxValue);
            Settings[304] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLForegroundDef", "URL Foreground Default");
            Settings[305] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLUnderline", "URL Underline");
            // First of five 27-entry blocks, opened at 321, 350, 379, 408 and 437. Each takes 29
            // slots with its markers, and they are identical apart from the key prefix. An entry's
            // counterparts therefore sit 29, 58, 87 and 116 slots later; DocTitle at 335 recurs at
            // 364, 393, 422 and 451.
            Settings[306] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseMRC", "Use MRC", false, "No,Minimum,Good,Lossless");
            Settings[307] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Bullets", "Bullets");
            Settings[308] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Crossrefs", "Crossrefs");
            Settings[309] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[310] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.NeedTaggedInfo", "Need Tagged Info");
            Settings[311] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFThumbnail", "PDF Thumbnail");
            Settings[312] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[313] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFForms", "PDF Forms");
            Settings[314] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ShowBackgroundImage", "Show Background Image");
            Settings[315] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ShowText", "Show Text");
            Settings[316] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.RuleLines", "Rule Lines");
            Settings[317] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLBackgroundDef", "URL Background Default");
            Settings[318] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLHighlight", "URL Highlight");
            Settings[319] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Linearized", "Linearized PDF");
            Settings[320] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.PdfWithImageSubstitutes");
            Settings[321] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Rtf", "Rtf");
            Settings[322] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.Bullets", "Bullets");
            Settings[323] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.CharColors", "Char Colors");
            Settings[324] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.CharScaling", "Char Scaling");
            // Same six-choice list as the FormatLevel entry at slot 32, here under the final
            // segment OutputMode. Each of the five following blocks of this kind and the last
            // format block has one too.
            Settings[325] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.CharSpacing", "Char Spacing");
            Settings[326] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.ColumnBreaks", "Column Breaks");
            Settings[327] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.ConsolidatePages", "Consolidate Pages");
            Settings[328] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocAuthor", "Author", true, 1024);
            Settings[329] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocCategory", "Category", true, 1024);
            Settings[330] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocComments", "Comments", true, 1024);
            // Four choices. This list appears in each of the five 27-entry blocks and in the last
            // format block at slot 516, six copies in all.
            Settings[331] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocCompany", "Company", true, 1024);
            Settings[332] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocKeywords", "Keywords", true, 1024);
            Settings[333] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocManager", "Manager", true, 1024);
            Settings[334] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocSubject", "Subject", true, 1024);
            // Second 27-entry block, 29 slots after the previous one, with entries in the same
            // order.
            Settings[335] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Rtf.DocTitle", "Title", true, 1024);
            Settings[336] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.DropCaps", "Drop Caps");
            Settings[337] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.FieldCodes", "Field Codes");
            Settings[338] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Rtf.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[339] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.LineBreaks", "Line Breaks");
            Settings[340] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Rtf.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[341] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.PageBreaks", "Page Breaks");
            Settings[342] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.PageColor", "Page Color");
            Settings[343] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Rtf.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[344] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.RuleLines", "Rule Lines");
            Settings[345] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.Styles", "Styles");
            Settings[346] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Rtf.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[347] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.Tabs", "Tabs");
            Settings[348] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Rtf.Crossrefs", "Crossrefs");
            Settings[349] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Rtf");
            Settings[350] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Word2000", "Word2000");
            Settings[351] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.Bullets", "Bullets");
            Settings[352] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.CharColors", "Char Colors");
            Settings[353] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.CharScaling", "Char Scaling");
            Settings[354] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.CharSpacing", "Char Spacing");
            Settings[355] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.ColumnBreaks", "Column Breaks");
            Settings[356] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.ConsolidatePages", "Consolidate Pages");
            Settings[357] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocAuthor", "Author", true, 1024);
            Settings[358] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocCategory", "Category", true, 1024);
            Settings[359] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocComments", "Comments", true, 1024);
            Settings[360] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocCompany", "Company", true, 1024);
            Settings[361] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocKeywords", "Keywords", true, 1024);
            Settings[362] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocManager", "Manager", true, 1024);
            Settings[363] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocSubject", "Subject", true, 1024);
            // Third 27-entry block, 58 slots after the first.
            Settings[364] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2000.DocTitle", "Title", true, 1024);
            Settings[365] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.DropCaps", "Drop Caps");
            Settings[366] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.FieldCodes", "Field Codes");
            Settings[367] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2000.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[368] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.LineBreaks", "Line Breaks");
            Settings[369] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2000.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[370] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.PageBreaks", "Page Breaks");
            Settings[371] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.PageColor", "Page Color");
            Settings[372] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2000.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[373] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.RuleLines", "Rule Lines");
            Settings[374] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.Styles", "Styles");
            Settings[375] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2000.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[376] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.Tabs", "Tabs");
            Settings[377] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2000.Crossrefs", "Crossrefs");
            Settings[378] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Word2000");
            Settings[379] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Word2007", "Word2007");
            Settings[380] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.Bullets", "Bullets");
            Settings[381] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.CharColors", "Char Colors");
            Settings[382] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.CharScaling", "Char Scaling");
            Settings[383] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.CharSpacing", "Char Spacing");
            Settings[384] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.ColumnBreaks", "Column Breaks");
            Settings[385] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.ConsolidatePages", "Consolidate Pages");
            Settings[386] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocAuthor", "Author", true, 1024);
            Settings[387] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocCategory", "Category", true, 1024);
            Settings[388] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocComments", "Comments", true, 1024);
            Settings[389] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocCompany", "Company", true, 1024);
            Settings[390] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocKeywords", "Keywords", true, 1024);
            Settings[391] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocManager", "Manager", true, 1024);
            Settings[392] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocSubject", "Subject", true, 1024);
            // Fourth 27-entry block, 87 slots after the first.
            Settings[393] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word2007.DocTitle", "Title", true, 1024);
            Settings[394] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.DropCaps", "Drop Caps");
            Settings[395] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.FieldCodes", "Field Codes");
            Settings[396] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2007.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[397] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.LineBreaks", "Line Breaks");
            Settings[398] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2007.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[399] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.PageBreaks", "Page Breaks");
            Settings[400] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.PageColor", "Page Color");
            Settings[401] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2007.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[402] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.RuleLines", "Rule Lines");
            Settings[403] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.Styles", "Styles");
            Settings[404] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word2007.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[405] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.Tabs", "Tabs");
            Settings[406] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word2007.Crossrefs", "Crossrefs");
            Settings[407] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Word2007");
            Settings[408] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.Word97", "Word97");
            Settings[409] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.Bullets", "Bullets");
            Settings[410] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.CharColors", "Char Colors");
            Settings[411] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.CharScaling", "Char Scaling");
            Settings[412] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.CharSpacing", "Char Spacing");
            Settings[413] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.ColumnBreaks", "Column Breaks");
            Settings[414] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.ConsolidatePages", "Consolidate Pages");
            Settings[415] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocAuthor", "Author", true, 1024);
            Settings[416] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocCategory", "Category", true, 1024);
            Settings[417] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocComments", "Comments", true, 1024);
            Settings[418] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocCompany", "Company", true, 1024);
            Settings[419] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocKeywords", "Keywords", true, 1024);
            Settings[420] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocManager", "Manager", true, 1024);
            Settings[421] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocSubject", "Subject", true, 1024);
            // Fifth and last 27-entry block, 116 slots after the first. Closing it at 465 ends the
            // run of equal-sized blocks. The four text blocks that follow range from 7 to 10
            // entries.
            Settings[422] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.Word97.DocTitle", "Title", true, 1024);
            Settings[423] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.DropCaps", "Drop Caps");
            Settings[424] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.FieldCodes", "Field Codes");
            Settings[425] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word97.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[426] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.LineBreaks", "Line Breaks");
            Settings[427] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word97.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[428] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.PageBreaks", "Page Breaks");
            Settings[429] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.PageColor", "Page Color");
            Settings[430] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word97.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[431] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.RuleLines", "Rule Lines");
            Settings[432] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.Styles", "Styles");
            Settings[433] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.Word97.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[434] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.Tabs", "Tabs");
            Settings[435] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.Word97.Crossrefs", "Crossrefs");
            Settings[436] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.Word97");
            Settings[437] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.WordML", "WordML");
            Settings[438] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.Bullets", "Bullets");
            Settings[439] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.CharColors", "Char Colors");
            Settings[440] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.CharScaling", "Char Scaling");
            Settings[441] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.CharSpacing", "Char Spacing");
            Settings[442] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.ColumnBreaks", "Column Breaks");
            Settings[443] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.ConsolidatePages", "Consolidate Pages");
            Settings[444] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocAuthor", "Author", true, 1024);
            Settings[445] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocCategory", "Category", true, 1024);
            Settings[446] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocComments", "Comments", true, 1024);
            Settings[447] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocCompany", "Company", true, 1024);
            Settings[448] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocKeywords", "Keywords", true, 1024);
            Settings[449] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocManager", "Manager", true, 1024);
            Settings[450] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocSubject", "Subject", true, 1024);
            // Seven entries, slots 466 to 474. The block opened at 475 repeats them in the same
            // order and inserts IntelUnicodeByteOrder after HeadersFooters, giving 8. The pair
            // opened at 485 and 496 follows the same pattern with 9 and 10 entries.
            Settings[451] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.WordML.DocTitle", "Title", true, 1024);
            Settings[452] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.DropCaps", "Drop Caps");
            Settings[453] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.FieldCodes", "Field Codes");
            Settings[454] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.WordML.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            // A string key ending in LineBreak sits next to a boolean key ending in LineBreaks.
            // The two differ by one letter and by factory, so a lookup with the wrong spelling
            // reaches an entry of a different type. The same pairing occurs in each of the four
            // text blocks.
            Settings[455] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.LineBreaks", "Line Breaks");
            Settings[456] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.WordML.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[457] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.PageBreaks", "Page Breaks");
            // PageMargins occurs only in this block and the next, at slots 473 and 483.
            Settings[458] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.PageColor", "Page Color");
            Settings[459] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.WordML.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[460] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.RuleLines", "Rule Lines");
            Settings[461] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.Styles", "Styles");
            Settings[462] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.WordML.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[463] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.Tabs", "Tabs");
            // IntelUnicodeByteOrder is the only entry this block has beyond the previous block's
            // seven. The same boolean appears at slot 502 in the other Unicode-named block and
            // nowhere else.
            Settings[464] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.WordML.Crossrefs", "Crossrefs");
            Settings[465] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.WordML");
            Settings[466] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.AsciiTextFormatted", "AsciiTextFormatted");
            Settings[467] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiTextFormatted.Append", "Append");
            Settings[468] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.AsciiTextFormatted.AppendFrom", "Append From", true, 1024);
            Settings[469] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.AsciiTextFormatted.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            // Nine entries. Append, AppendFrom and HeadersFooters lead as in the two blocks above.
            // Then come Bullets, ConvertTabs and string-and-boolean pairs for line and page
            // breaks. PageMargins is absent here.
            Settings[470] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.AsciiTextFormatted.LineBreak", "Line Break", true, 1024);
            Settings[471] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiTextFormatted.LineBreaks", "Line Breaks");
            Settings[472] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiTextFormatted.PageBreaks", "Page Breaks");
            Settings[473] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiTextFormatted.PageMargins", "Page Margins");
            Settings[474] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.AsciiTextFormatted");
            Settings[475] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.UnicodeTextFormatted", "UnicodeTextFormatted");
            Settings[476] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeTextFormatted.Append", "Append");
            Settings[477] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.UnicodeTextFormatted.AppendFrom", "Append From", true, 1024);
            // A second string/boolean pair that differs by one letter, PageBreak and PageBreaks.
            // Only this block and the next carry the string PageBreak, at slots 493 and 505.
            Settings[478] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.UnicodeTextFormatted.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[479] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeTextFormatted.IntelUnicodeByteOrder", "Intel Unicode Byte Order");
            Settings[480] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.UnicodeTextFormatted.LineBreak", "Line Break", true, 1024);
            // Ten entries: the previous block's nine plus IntelUnicodeByteOrder at slot 502. Here
            // it is inserted after ConvertTabs, while the formatted Unicode block puts it after
            // HeadersFooters, so the two place it differently.
            Settings[481] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeTextFormatted.LineBreaks", "Line Breaks");
            Settings[482] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeTextFormatted.PageBreaks", "Page Breaks");
            Settings[483] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeTextFormatted.PageMargins", "Page Margins");
            Settings[484] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.UnicodeTextFormatted");
            Settings[485] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.AsciiText", "AsciiText");
            Settings[486] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiText.Append", "Append");
            Settings[487] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.AsciiText.AppendFrom", "Append From", true, 1024);
            Settings[488] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.AsciiText.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[489] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiText.Bullets", "Bullets");
            Settings[490] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiText.ConvertTabs", "Convert Tabs");
            Settings[491] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.AsciiText.LineBreak", "Line Break", true, 1024);
            Settings[492] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiText.LineBreaks", "Line Breaks");
            // Nine entries. Each has a final segment also found in the 27-entry block opened at
            // 321, and they keep the same relative order. This is the last format category before
            // the closing markers.
            Settings[493] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.AsciiText.PageBreak", "Page Break", true, 1024);
            Settings[494] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.AsciiText.PageBreaks", "Page Breaks");
            Settings[495] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.AsciiText");
            Settings[496] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.UnicodeText", "UnicodeText");
            Settings[497] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.Append", "Append");
            Settings[498] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.UnicodeText.AppendFrom", "Append From", true, 1024);
            Settings[499] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.UnicodeText.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[500] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.Bullets", "Bullets");
            Settings[501] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.ConvertTabs", "Convert Tabs");
            Settings[502] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.IntelUnicodeByteOrder", "Intel Unicode Byte Order");
            // Three end markers close the open groups innermost first: this format block, then
            // DocumentFormat at 519, then SaveDocument at 520. After 520 the depth is back to
            // zero, and each of the 27 BeginCategory entries has its EndCategory. Slot 520 is also
            // the last index the length of 521 allows.
            Settings[503] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.UnicodeText.LineBreak", "Line Break", true, 1024);
            Settings[504] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.LineBreaks", "Line Breaks");
            Settings[505] = OcrSettingDescriptor.FromString("SaveDocument.DocumentFormat.UnicodeText.PageBreak", "Page Break", true, 1024);
            Settings[506] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.UnicodeText.PageBreaks", "Page Breaks");
            Settings[507] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.UnicodeText");
            Settings[508] = OcrSettingDescriptor.BeginCategory("SaveDocument.DocumentFormat.RtfWordPad", "RtfWordPad");
            Settings[509] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.RtfWordPad.Bullets", "Bullets");
            Settings[510] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.RtfWordPad.CharColors", "Char Colors");
            Settings[511] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.RtfWordPad.HeadersFooters", "Headers Footers", false, "None,Auto,Boxes,TabbedBox,Tabbed,Convert");
            Settings[512] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.RtfWordPad.LineBreaks", "Line Breaks");
            Settings[513] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.RtfWordPad.OutputMode", "OutputMode", false, "Auto,NoFormat,RetainFontAndParagraph,TruePage,FlowingPage,SpreadSheat");
            Settings[514] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.RtfWordPad.PageBreaks", "Page Breaks");
            Settings[515] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.RtfWordPad.Pictures", "Pictures", false, "None,Original,72,100,150,200,300");
            Settings[516] = OcrSettingDescriptor.FromEnum("SaveDocument.DocumentFormat.RtfWordPad.Tables", "Tables", false, "None,Retain,Tabbed,Spaces");
            Settings[517] = OcrSettingDescriptor.FromBoolean("SaveDocument.DocumentFormat.RtfWordPad.Tabs", "Tabs");
            Settings[518] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat.RtfWordPad");
            Settings[519] = OcrSettingDescriptor.EndCategory("End:SaveDocument.DocumentFormat");
            Settings[520] = OcrSettingDescriptor.EndCategory("End:SaveDocument");
        }
    }
}
