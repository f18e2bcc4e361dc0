/*
 * Root object for the customer XML; each <customer> element becomes one CustomerProto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class CustomerProtoList
{
    [XmlElement("customer")]
    public List<CustomerProto> CustomerList
    {
        get;
        set;
    }
}
