/*
 * Loads a question XML resource once and then, on each request, builds a DataEngine for one
 * question of a given age group. GetDataEngine selects the group elements whose age attribute
 * matches. ProcessEngine draws one engine element through GetNodeRandom, and ExtractNodes reads
 * its params into a new DataEngine. ExtractNodes then hands the options element to one of the
 * Parser methods, chosen by the engine's type attribute. Drawn ids are recorded in ConfigTrivial
 * under a key built from age and path, so played questions are skipped until the group's engine
 * count is reached. Lookup failures are reported through ERROR_XML_ID events.
 */
using UnityEngine;
using System.Xml;
using PelriNia.Manager;
using System.Collections.Generic;

public class ParserXML : EventDispatcherBase {
    private const string OPTION = "option";
    private const string OPTIONS = "options";
    private const string BACKGROUND_IMAGE = "backgroundImage";
    private const string DRAG = "drag";
    private const string SPEECH_WORD = "speechWord";

    /// <summary>
    /// Event name dispatched, with a text message, when an age group or an engine id can't be
    /// found.
    /// </summary>
    public const string ERROR_XML_ID = "errorXmlId";

    private float currentPeriod;
    private float totalSeconds;
    private float elapsedTime;
    private bool isCountdown;
    private bool finished;
    /// <summary>
    /// Type attribute of the drawn engine. ProcessEngine sets it before ExtractNodes, which
    /// branches on it.
    /// </summary>
    private string typeEngine;
    /// <summary>
    /// Depth taken from the options element's posZ attribute. It is stored before
    /// ParserDragToImageWithHollows runs, which uses it as the z of every hollow position.
    /// </summary>
    private float posZ;
    private int randomEngine;
    private int idRandom;
    /// <summary>
    /// Id of the drawn engine, kept as a float to match the played-id list and cast to int for
    /// DataEngine.
    /// </summary>
    private float idToFind;    
    private XmlDocument xmlDoc;    
    /// <summary>
    /// Built by ExtractNodes, filled by the Parser methods and returned by GetDataEngine.
    /// </summary>
    private DataEngine dataEngine;
    private string pathXml;
    private string ageRange;
    private Dictionary<string, List<int>> playedQuestions;
    private ConfigTrivial configTrivial;    

    /// <summary>
    /// Reads the TextAsset at pathXml from Resources and parses it at once, so a missing resource
    /// or malformed XML fails here rather than in GetDataEngine.
    /// </summary>
    public ParserXML(string pathXml)
    {
        TextAsset textAsset = new TextAsset();
        playedQuestions = new Dictionary<string, List<int>>();

        this.pathXml = pathXml;

        configTrivial = ConfigTrivial.Instance;
       
        textAsset = (TextAsset)Resources.Load(pathXml, typeof(TextAsset));
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        
    }

    /// <summary>
    /// With no group for ageRange, nodes[0] is null and the first lookup in GetNodeRandom throws.
    /// The when-filter then reports the missing age and retries with the "3-4" group. An exception
    /// raised while a matching group exists fails the filter and propagates.
    /// </summary>
    public DataEngine GetDataEngine(string ageRange)
    {        
        this.ageRange = ageRange;
        try
        {            
            ProcessEngine(xmlDoc.SelectNodes("engines/group[@age='" + ageRange + "']"));
        }
        catch when (xmlDoc.SelectNodes("engines/group[@age='" + ageRange + "']").Count == 0)
        {
            dispatch(ERROR_XML_ID, "\nError edad: " + ageRange + "\nno existe en:\n" + pathXml);
            // The field is overwritten as well because GetNodeRandom builds its played-questions
            // key from it, so the fallback draws against the "3-4" key.
            this.ageRange = "3-4";            
           
            ProcessEngine(xmlDoc.SelectNodes("engines/group[@age='" + this.ageRange +"']"));
             

        }

        return dataEngine;
    }

    private void ProcessEngine(XmlNodeList nodes)
    {
        XmlNode randomNode;        
        int i = 0;
       
        // GetNodeRandom looks only at the first matching group, and the drawn engine must carry a
        // type attribute.
        randomNode = GetNodeRandom(nodes);

        typeEngine = randomNode.Attributes.GetNamedItem("type").Value;
        ExtractNodes("params", randomNode);
    }
    /// <summary>
    /// Draws an engine id not yet played for this age and file, then returns the first engine in
    /// the first group whose id attribute equals it. Ids are drawn from 0 to the engine count minus
    /// one. When the stored list holds as many ids as the group has engines, it is cleared so a new
    /// cycle can start. An id with no matching element is reported and the whole draw repeats.
    /// </summary>
    private XmlNode GetNodeRandom(XmlNodeList nodes)
    {
        string error;
        XmlNode nodeRandom = null;
        while (nodeRandom == null)
        {
            idToFind = GetRandomId(nodes);            
            // ageRange "3-4" and pathXml "animals_questions" give the key "3-4:animals_questions".
            string key = ageRange + ":" + this.pathXml;            
            List<float> savedIds = configTrivial.GetPlayedQuestions(key);
            if (savedIds.Count == nodes[0].SelectNodes("engine").Count)
            {
                configTrivial.CleanListPlayedQuestions(key);
            }

            // CheckIdSaved both tests and, on a miss, records the id. So the id that ends this
            // loop is already marked played before its element is looked up.
            while (CheckIdSaved(idToFind, savedIds))
            {
                idToFind = GetRandomId(nodes);
            }

            Debug.Log("\n ageRange " + ageRange + "idToFind: " + idToFind);

            // idToFind holds a whole number, so ToString gives plain digits such as "3" for the
            // attribute match. Indexing an empty result gives null, which drives the error branch
            // and another pass of the loop.
            nodeRandom = nodes[0].SelectNodes("engine[@id='" + idToFind.ToString() + "']")[0];
            if (nodeRandom == null)
            {                
                error = "\nError id\nxml: " + pathXml + "\nedad: " + ageRange + "\nid: " + idToFind;
                Debug.Log(error);
                dispatch(ERROR_XML_ID, error);
            }            
        }

        return nodeRandom;
    }

    /// <summary>
    /// Linear search with exact float equality, which works because every id comes from an integer
    /// draw. As a side effect, an id not found in the list is stored through
    /// configTrivial.SetPlayedId.
    /// </summary>
    private bool CheckIdSaved(float id, List<float> savedIds)
    {        
        bool isSaved = false;
        for (int i = 0; i < savedIds.Count; i++)
        {            
            if(savedIds[i] == id)
            {
                isSaved = true;
                break;
            }   
        }
        if (!isSaved)
        {
            configTrivial.SetPlayedId(id);
        }

        return isSaved;        
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so for a group of 4 engines it returns
    /// 0 to 3.
    /// </summary>
    private int GetRandomId(XmlNodeList nodes)
    {
        return Random.Range(0, nodes[0].SelectNodes("engine").Count);        
    }

    /// <summary>
    /// The childName argument is used as a child element name and always receives "params".
    /// </summary>
    private void ExtractNodes(string childName, XmlNode node)
    {        
        string question = string.Empty;
        string speech = string.Empty;               
        string speechWord = string.Empty;
        string backgroundImage = string.Empty;
        string isMultiline = string.Empty;

        float posYImage = 0;
        int limitHollows  = 0;

        bool hasTimer;

        // Each params child builds a new DataEngine and replaces the field, so with several params
        // elements the last one is what GetDataEngine returns.
        foreach (XmlNode node2 in node.SelectNodes("params"))
        {
            // question, speech and hasTimer are required. SelectSingleNode returns null for a
            // missing child, and reading InnerText from it then throws.
            question = node2.SelectSingleNode("question").InnerText;
            speech = node2.SelectSingleNode("speech").InnerText;
            hasTimer = StringUtilities.GetBoolean(node2.SelectSingleNode("hasTimer").InnerText);
            
            if (node2.SelectSingleNode(SPEECH_WORD) != null)
            {
                speechWord = node2.SelectSingleNode(SPEECH_WORD).InnerText;                

            }
            
            if (node2.SelectSingleNode(BACKGROUND_IMAGE) != null)
            {
                backgroundImage = node2.SelectSingleNode(BACKGROUND_IMAGE).InnerText;                
                // A backgroundImage element must carry a posY attribute, parsed as a float.
                posYImage = float.Parse(node2.SelectSingleNode(BACKGROUND_IMAGE).Attributes.GetNamedItem("posY").Value);
            }           

            // A missing options element or multiline attribute throws here, and the catch turns it
            // into "no" before StringUtilities.GetBoolean converts it.
            try
            {
                isMultiline = node2.SelectSingleNode(OPTIONS).Attributes.GetNamedItem("multiline").Value;
            }
            catch
            {
                isMultiline = "no";
            }


            // DataEngine has to exist before the branch below, since every Parser method stores
            // its list on it.
            dataEngine = new DataEngine(question, speech, (int)this.idToFind, hasTimer, this.typeEngine, speechWord, 
                backgroundImage, posYImage, StringUtilities.GetBoolean(isMultiline));
            
            // touchRowsTexts and touchColsTexts read text options and touchColsImages reads image
            // options. Any type not named in these branches falls through to the hollows parser at
            // the end.
            if (typeEngine == "touchRowsTexts" || typeEngine == "touchColsTexts")
            {
                ParserSelected(node2.SelectSingleNode(OPTIONS));
            }
            else if (typeEngine == "touchColsImages")
            {
                ParserSelected(node2.SelectSingleNode(OPTIONS), true);
            }

            else if (typeEngine == "dragImagesToImage")
            {
                ParserImagesToImage(node2.SelectSingleNode(OPTIONS));
            }
            else if(typeEngine == "dragTextToText" || typeEngine == "dragTextToImage" ||
                typeEngine == "dragImageToImage" || typeEngine == "dragTextsToBox")
            {
                ParserDragToTarget(node2.SelectSingleNode(OPTIONS));
            }
            else
            {                
                // posZ is read first and kept in the field because ParserDragToImageWithHollows
                // uses it for both vectors of every hollow. This branch therefore needs a posZ
                // attribute on options.
                posZ = float.Parse(node2.SelectSingleNode(OPTIONS).Attributes.GetNamedItem("posZ").Value);                
                ParserDragToImageWithHollows(node2.SelectSingleNode(OPTIONS));
                
            }

           

        }
    }
    
    /// <summary>
    /// Builds only the list that matches isImage, leaves the other null, and stores it on
    /// dataEngine. Every option needs a success attribute. Image options also take an optional text
    /// attribute, which becomes "NONE" when absent, and use the inner text as their content.
    /// </summary>
    private void ParserSelected(XmlNode nodes, bool isImage = false)
    {
        bool isRight;
        List<DataSelectedImage> dataItemsImage = null;
        List<DataSelectedText> dataItemsText = null;

         if (isImage)
         {
             dataItemsImage = new List<DataSelectedImage>();
         }
         else
         {
             dataItemsText = new List<DataSelectedText>();
         }

        foreach (XmlNode node1 in nodes.SelectNodes(OPTION))
        {
            string strIsRight = node1.Attributes.GetNamedItem("success").Value;
            isRight = StringUtilities.GetBoolean(strIsRight);
            if (isImage)
            {
                string text;
                try
                {
                    text = node1.Attributes.GetNamedItem("text").Value;
                }
                catch
                {
                    text = "NONE";
                }
                dataItemsImage.Add(new DataSelectedImage(node1.InnerText, isRight, text));            
            }
            else
            {
                dataItemsText.Add(new DataSelectedText(node1.InnerText, isRight));
            }
            
           
        }

        if (isImage)
        {
            dataEngine.SetDataSelectedImages(dataItemsImage);
        }
        else
        {
            dataEngine.SetDataSelectedText(dataItemsText);
        }
    }

    private void ParserDragToTarget(XmlNode nodes)
    {        
        
        List<DataDragToTarget> dataItems = new List<DataDragToTarget>();       
        foreach (XmlNode node1 in nodes.SelectNodes(OPTION))
        {            
            // Each option needs drag and target children, and their texts form one pair.
            dataItems.Add(new DataDragToTarget(node1.SelectSingleNode(DRAG).InnerText, node1.SelectSingleNode("target").InnerText));            
        }

        dataEngine.SetDataDragToTarget(dataItems);
    }

    /// <summary>
    /// Each option yields one HollowItem: the drag text, a position from positions/x and y, and a
    /// second one from falsePositions/x and y, both at depth posZ. For example, x 1.5, y -2 and
    /// posZ 0.1 give the position (1.5, -2, 0.1).
    /// </summary>
    private void ParserDragToImageWithHollows(XmlNode nodes)
    {            
        List<HollowItem> dataHollows = new List<HollowItem>();

        foreach (XmlNode node1 in nodes.SelectNodes(OPTION))
        {
            
            float posX = float.Parse(node1.SelectSingleNode("positions/x").InnerText);
            float posY = float.Parse(node1.SelectSingleNode("positions/y").InnerText);
            float posFalseX = float.Parse(node1.SelectSingleNode("falsePositions/x").InnerText);
            float posFalseY = float.Parse(node1.SelectSingleNode("falsePositions/y").InnerText);

            Vector3 positions = new Vector3(posX, posY, posZ);
            Vector3 falsePositions = new Vector3(posFalseX, posFalseY, posZ);
            string drag = node1.SelectSingleNode(DRAG).InnerText;

            dataHollows.Add(new HollowItem(drag, positions, falsePositions));
        }

        dataEngine.SetDataDragTextsToImageWithHollows(dataHollows);
    }

    /// <summary>
    /// Pairs each option's inner text with the bool parsed from its required success attribute.
    /// </summary>
    private void ParserImagesToImage(XmlNode nodes)
    {
        bool isRight;
        List<DataDragImagesToImage> dataItems = null;
        
        dataItems = new List<DataDragImagesToImage>();

        foreach (XmlNode node1 in nodes.SelectNodes(OPTION))
        {
            string strIsRight = node1.Attributes.GetNamedItem("success").Value;
            isRight = StringUtilities.GetBoolean(strIsRight);
            
            dataItems.Add(new DataDragImagesToImage(node1.InnerText, isRight));                        
        }

        dataEngine.SetDataDragImagesToImage(dataItems);   
    }    
}
