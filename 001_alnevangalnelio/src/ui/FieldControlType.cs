namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Members have no explicit values, so inserting one shifts every later number; add new members
    /// at the end.
    /// </summary>
    public enum FieldControlType
    {
	    AccessLevelIndicator,
	    Action,
	    ActionBar,
	    Address,
	    Assemble,
	    AutoNumber,
	    AutoCompleteBox,
	    CheckBox,
	    CloakedText,
	    CloakedLabel,
	    Currency,
	    CurrencySelector,
	    Culture,
	    DataList,
	    Date,
	    DateTime,
	    DropDown,
	    EmailAddress,
	    Entity,
	    File,
	    FileSize,
	    FileIcon,
	    Grid,
	    Hidden,
		Image,
		Integer,
		Label,
    	Lookup,
	    MessageBody,
	    MultiSelector,
    	Number,
		Password,
		PartitionSelector,
		Percentage,
		PhoneNumber,
		PortableViewTemplateSelector,
		Radio,
		RadioList,
	    RichText,
	    SocialNetwork,
	    TagBox,
		Template,
	    Text,
	    Time,
	    Url,
	    /// <summary>
	    /// None sits mid-list, so it is not value 0; AccessLevelIndicator is the default.
	    /// </summary>
	    None,
        Link,
        Selector,
        Weather,
		Reference,
		VideoPreview,
		EmailLink,
		UrlLink,
		PhoneLink,
		AutoCompleteLookup,
		FileSelect
    }
}
