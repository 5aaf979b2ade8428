//Class : Forms response object for URL command - updating folder
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the folder update Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class UpdateFolderResponse : ARCResponse
    {
        //Declaring Class Object
        public global::Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.FolderUpdateResponse m_updateFolderResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Folder update replies are parsed only; nothing is written to file for this command.
            this.m_updateFolderResponse = (global::Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.FolderUpdateResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.FolderUpdateResponse));

        }
    }
}
