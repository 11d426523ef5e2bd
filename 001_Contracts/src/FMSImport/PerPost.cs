/*
 * Maps per_posts XML to Per_post objects. XmlSerializer copies the post_id, code, service_term and
 * description attributes of each element into string properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_post")]
    public class Per_post
    {
        [XmlAttribute(AttributeName = "post_id")]
        public string Post_id { get; set; }
        /// <summary>
        /// The post attribute on per_contract is a separate string. Nothing here says whether it
        /// holds a post_id or a code.
        /// </summary>
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// A List, so every per_post element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_posts")]
    public class Per_posts
    {
        [XmlElement(ElementName = "per_post")]
        public List<Per_post> Per_post { get; set; }
    }

}
