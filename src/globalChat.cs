/*
 * Shows and posts messages in a global chat through a web service. Awake and Start take the user
 * name and id from the PLAYERDETAILS object, or fall back to GUEST and id 999. Start loads the
 * chat once. While gameSettings reports the chat open, Update reloads it every delay seconds.
 * checkMsg gates the send button, and postMessage sends the typed text, reloads the chat and
 * clears the input.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class globalChat : MonoBehaviour
{
    public string username = string.Empty;
    public int playerID;
    public playerlogindetails details;
    public Text chatText;
    public gameSettings gs;
    public bool chatOpen;
    /// <summary>
    /// Seconds of open-chat time; tickCount holds its whole-second value at the last reload.
    /// </summary>
    public float counter;
    public string[] messeges;
    public int tickCount;
    public int delay = 2;

    //CHAT
    public Button sendButton;
    public Text MSG;

    void Awake()
    {
        if ((bool)GameObject.FindWithTag("PLAYERDETAILS"))
            details = (playerlogindetails)GameObject.FindWithTag("PLAYERDETAILS").GetComponent(typeof(playerlogindetails));
    }

    void Start()
    {
        if ((bool)GameObject.FindWithTag("PLAYERDETAILS"))
        {
            username = details.user;
            playerID = details.id;
        }
        else
        {
            username = "GUEST";
            playerID = 999;
            Debug.LogError(playerID.ToString());
        }

        StartCoroutine(updateChatBox());
    }

    void Update()
    {
        if (gs.globalChatOpen)
        {
            Debug.LogError("CHAT OPEN");
            counter += Time.deltaTime;
            // Reloads once counter passes the last reload plus delay. Example with delay 2: at
            // counter 2.01, tickCount becomes 2 and the next reload comes at 4. Time with the chat
            // closed is not counted.
            if (counter >= tickCount + delay)
            {
                tickCount = (int)counter;
                StartCoroutine(updateChatBox());
            }
        }
    }

    //function

    public IEnumerator updateChatBox()
    {
        string url = "http://chat.example/cp/getMessages.php";
        WWW w = new WWW(url);
        yield return w;
        // On a request error the chat text is left as it was.
        if (!string.IsNullOrEmpty(w.error))
            yield break;
        chatText.text = w.text.ToString();
        // The reply is one string with messages separated by '|'; they are rejoined one per line.
        messeges = chatText.text.Split("|"[0]);

        chatText.text = string.Empty;
        for (int i = 0; i < messeges.Length; i++)
        {
            if(i == 0)
                chatText.text = messeges[i];
            else
                chatText.text = chatText.text + "\n" + messeges[i];
       
        }
        Debug.LogError("CHAT UPDATED");
        yield return null;
    }

    /// <summary>
    /// Enables sending only for text longer than three characters that is not all whitespace.
    /// Example: "hi!" keeps the button off, "hey!" turns it on.
    /// </summary>
    public void checkMsg()
    {
        if((MSG.text != String.Empty) && (!String.IsNullOrEmpty(MSG.text.Trim())))
        {
            if(MSG.text.Length > 3)
            {
                sendButton.interactable = true;
            }
            else
            {
                sendButton.interactable = false;
            }
        }
        else
        {
            sendButton.interactable = false;
        }
    }

    //SENDING MESSEGES
    public void SEND_MESSEGE()
    {
        StartCoroutine(postMessage());
    }

    public IEnumerator postMessage()
    {
        //GRAB URL HANDLER
        string highscore_url = "http://chat.example/cp/sendMessege.php?ID=" + WWW.EscapeURL(playerID.ToString()) + "&MYUSERNAME="+ WWW.EscapeURL(username) + "&MESSEGE=" + WWW.EscapeURL(MSG.text.ToString());
        Debug.LogError(highscore_url);
        // The id, name and message are URL-escaped into the query string.
        WWW hs_post = new WWW(highscore_url);
        yield return hs_post;
        if (!string.IsNullOrEmpty(hs_post.error))
        {
            Debug.LogError(hs_post.error);
            yield break;
        }

        Debug.LogError("MESSEGE SENT! " + MSG.text.ToString() + " " + hs_post.text);
        StartCoroutine(updateChatBox());

        // The input is cleared and the button disabled only after a successful send; on error the
        // text stays for another try.
        MSG.text = string.Empty;
        //DISABLE BUTTON AGAIN
        sendButton.interactable = false;
    }

}
