
/*
 * Defines the naming operations every target-language converter supplies, so that generators can
 * spell types, members, files and documentation links without knowing the target language.
 */
namespace BrimeTor.IdlProcessing.LanguageConverters {
    public interface ILanguageConverter {
		Language GetLanguage();
        string GetTypeName(string name, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None);
        /// <summary>
        /// A non-empty item type is only valid when the name is the IDL "list" type;
        /// implementations reject other names.
        /// </summary>
        string GetTypeName(string name, string listItemType, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None);
        string GetClassDefinitionName(string name);
        string GetInterfaceName(string name);
        string GetMethodName(string name);
        string GetEventName(string name);
        string GetVariableName(string name);
        string GetPropertyName(string name);
        string GetNamespaceName(string name);
        string GetDataTypeName(string name);
        string GetFileName(string name, string extension=null, TypeDecorator decorator=TypeDecorator.None);
        string GetStructureAttributeAccessOperator();
        string GetListTypeName(string listItemType, TypeDecorator decorator=TypeDecorator.None);
        string ConvertCustomDocumentationPart(string customPart);
    }
}
