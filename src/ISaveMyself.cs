/*
 * Contract for objects that write their own state out as an XML element.
 */
using System.Xml.Linq;

namespace SimpleFlowDesigner
{
    interface ISaveMyself
    {
        XElement ProfileMe();
    }
}
