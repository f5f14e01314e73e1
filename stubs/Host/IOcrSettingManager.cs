// Stands in for the host framework's OCR setting manager and setting descriptor interfaces.
using System.IO;

namespace Leadtools.Forms.Ocr
{
   public interface IOcrSettingManager
   {
      string[] GetSettingNames();
      bool IsSettingNameSupported(string settingName);
      OcrSettingValueType GetSettingValueType(string settingName);
      IOcrSettingDescriptor GetSettingDescriptor(string settingName);
      int GetIntegerValue(string settingName);
      void SetIntegerValue(string settingName, int value);
      int GetEnumValue(string settingName);
      void SetEnumValue(string settingName, string value);
      void SetEnumValue(string settingName, int value);
      string GetEnumValueAsString(string settingName);
      double GetDoubleValue(string settingName);
      void SetDoubleValue(string settingName, double value);
      bool GetBooleanValue(string settingName);
      void SetBooleanValue(string settingName, bool value);
      char GetCharacterValue(string settingName);
      void SetCharacterValue(string settingName, char value);
      string GetStringValue(string settingName);
      void SetStringValue(string settingName, string value);
      LogicalRectangle GetRectangleValue(string settingName);
      void SetRectangleValue(string settingName, LogicalRectangle value);
      void SetValue(string settingName, string value);
      string GetValue(string settingName);
      void Load(Stream stream);
      void Load(string fileName);
      void Save(Stream stream);
      void Save(string fileName);
   }

   public interface IOcrSettingDescriptor
   {
      string Name { get; }
      OcrSettingValueType ValueType { get; }
      string FriendlyName { get; }
      string Units { get; }
      int IntegerMinimumValue { get; }
      int IntegerMaximumValue { get; }
      bool EnumIsFlags { get; }
      string[] GetEnumMemberFriendlyNames();
      int[] GetEnumMemberValues();
      double DoubleMinimumValue { get; }
      double DoubleMaximumValue { get; }
      bool StringNullAllowed { get; }
      int StringMaximumLength { get; }
   }
}
