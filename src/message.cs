/*
 * Runs an in-game mail screen as a Unity component. It fetches the inbox over a POST request and
 * parses records separated by "###", with fields separated by ";;;". Each OnGUI call draws one of
 * three screens (inbox, compose or read), chosen by the static CurrentState. Sending goes through
 * the Room and Participant classes, which issue one request per recipient. messageList and
 * checkList are parallel lists that must stay the same length, curMessage remembers which message
 * is open so Back and post-send navigation can return to it, and serverResponse holds the opened
 * record's fields re-joined with ";;;".
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Message : MonoBehaviour {
    private static Message _instance;
    private Message() {}

    /// <summary>
    /// Resolves the component lazily by finding the scene object named "Message", then caches it.
    /// </summary>
    public static Message Instance {
        get {
            if (_instance == null) {
                GameObject _obj = GameObject.Find("Message");
                _instance = _obj.GetComponent<Message>();
            }
            return _instance;
        }
    }

    public Texture2D classOn;
    public Texture2D goldTexture;

    private string strAddress = string.Empty;
    private string strSubject = string.Empty;
    private string strContent = string.Empty;

    /// <summary>
    /// Holds the currently opened record as one ";;;"-joined string, which GuiReadContent splits
    /// back into fields on every repaint.
    /// </summary>
    private string serverResponse = string.Empty;

    private int guiScale = 1;

    public enum State {

        Compose,
        ViewInbox,
        ReadContent
    }

    /// <summary>
    /// Static, so Participant.Request can switch screens after a send completes without holding a
    /// reference to the component.
    /// </summary>
    public static State CurrentState;

    void Start() {
        // Loads the inbox once on startup; the default screen is the inbox list.
        CoroutineManager.Start(GetMessages());
        CurrentState = State.ViewInbox;
    }

    /// <summary>
    /// Each entry is one record's fields: 0 sender, 1 subject, 2 content, 3 date, 4 id sent to the
    /// server, 5 read flag where a leading "0" means unread.
    /// </summary>
    List<string[]> messageList = new List<string[]>();
    /// <summary>
    /// Index-aligned with messageList, one checkbox per record; additions and removals must happen
    /// on both lists together.
    /// </summary>
    List<bool> checkList = new List<bool>();

    public Vector2 scrollPosition;

    /// <summary>
    /// -1 means no message is open; otherwise the index of the message last opened, which decides
    /// where Back and a finished send return to.
    /// </summary>
    public int curMessage = -1;

    bool checkAll = false;
    /// <summary>
    /// Last seen value of checkAll, so the select-all toggle is applied only on the frame it
    /// changes and single checkboxes are not overwritten every frame.
    /// </summary>
    bool preCheck = false;

    void Update() {

        if (checkAll != preCheck) {
            preCheck = checkAll;
            // Example: ticking select-all with three messages sets all three checkList entries to
            // true once; unticking one afterwards is kept.
            for (int i = 0; i < checkList.Count; i++) {
                checkList[i] = checkAll;
            }
        }
    }

    void OnGUI() {
        guiScale = GameManager.GetGUIScale();
        GameManager.GetNewGUISkin();
        GUIStyle customContentHover = new GUIStyle();
        customContentHover.hover.background = classOn;
        customContentHover.onHover.background = classOn;
        // Other header UI can suppress this screen entirely.
        if (!HeaderMenu.CanDrawOtherGUI()) {
            return;
        }

        if (CurrentState == State.ViewInbox) {
            GuiHeader();
        } else if (CurrentState == State.Compose) {
            GuiCompose();
        } else if (CurrentState == State.ReadContent) {
            GuiReadContent();
        }
    }

    void GuiCompose() {
        GameManager.GetNewGUISkin();
        // The area is inset 20 units, scaled by guiScale, from the left and top edges.
        GUILayout.BeginArea(new Rect(20 * guiScale, 20 * guiScale, Screen.width - (40 * guiScale), Screen.height - (25 * guiScale)));
        GUILayout.BeginVertical();

        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.Label("To");
        strAddress = GUILayout.TextField(strAddress, 100, GUILayout.MaxWidth(300 * guiScale));
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Subject");
        strSubject = GUILayout.TextField(strSubject, 100, GUILayout.MaxWidth(300 * guiScale));
        GUILayout.EndHorizontal();

        GUILayout.Label("Message");
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        strContent = GUILayout.TextArea(strContent, GUILayout.MinHeight(160 * guiScale), GUILayout.MaxHeight(260 * guiScale));
        GUILayout.EndScrollView();

        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.Space(40 * guiScale);

        // GUI.skin is shared, so the button alignment is saved here and restored after the buttons
        // are drawn, leaving other screens unaffected.
        TextAnchor preAlign = GUI.skin.button.alignment;
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;

        if (GUILayout.Button("SEND", "button_red", GUILayout.Width(140 * guiScale))) {

            Debug.Log("Send");

            Participant frombu = new Participant(GameManager.Instance.login);
            frombu.identity = GameManager.Instance.playerName;

            // Accepts a comma-separated recipient list, dropping empty entries and trimming each
            // name; for example "a, b," yields "a" and "b".
            string[] tokens = strAddress.Split(new[] {',',}, StringSplitOptions.RemoveEmptyEntries);

            // A fresh room per send holds the sender and all recipients, so Participant.Send can
            // look both up by identity.
            Room r = new Room();
            r.Register(frombu);

            foreach (string strTok in tokens) {
                Participant p = new Participant(strTok.Trim());
                r.Register(p);

                // Sends one separate request per recipient, each producing its own confirmation.
                frombu.Send(p.Identity, strSubject, strContent);
            }
        }
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("BACK", GUILayout.Width(140 * guiScale))) {
            // After a Reply, curMessage still points to the opened message, so Back returns to it
            // instead of the inbox.
            if (curMessage == -1) {
                CurrentState = State.ViewInbox;
            } else {
                CurrentState = State.ReadContent;
            }
        }
        GUILayout.Space(40 * guiScale);
        GUI.skin.button.alignment = preAlign;

        GUILayout.EndHorizontal();

        GUILayout.EndVertical();

        GUILayout.EndArea();
    }

    private static string GetPrettyDate(string dateString) {
        DateTime dt;
        if (DateTime.TryParse(dateString, out dt)) {
            return GetPrettyDate(dt);
        }
        return "unknown";
    }

    private static string GetPrettyDate(DateTime d) {
        TimeSpan s = DateTime.Now.Subtract(d);
        int dayDiff = (int) s.TotalDays;
        int secDiff = (int) s.TotalSeconds;
        if (dayDiff < 0) {
            return "long ago";
        }

        if (dayDiff == 0) {
            if (secDiff < 60) {
                return "just now";
            }
            if (secDiff < 120) {
                return "1 minute ago";
            }
            if (secDiff < 3600) {
                return string.Format("{0} minutes ago", Math.Floor((double) secDiff / 60));
            }
            if (secDiff < 7200) {
                return "1 hour ago";
            }
            if (secDiff < 86400) {
                return string.Format("{0} hours ago", Math.Floor((double) secDiff / 3600));
            }
        }
        if (dayDiff == 1) {
            return "yesterday";
        }
        if (dayDiff < 7) {
            return string.Format("{0} days ago", dayDiff);
        }
        if (dayDiff < 14) {
            return "last week";
        }
        if (dayDiff < 31) {
            return string.Format("{0} weeks ago", Math.Ceiling((double) dayDiff / 7));
        }
        if (dayDiff < 60) {
            return "last month";
        }
        if (dayDiff < 365) {
            return string.Format("{0} months ago", Math.Floor((double) dayDiff / 30));
        }
        return "long ago";
    }

    void GuiHeader() {

        GUILayout.BeginArea(new Rect(20 * guiScale, 20 * guiScale, Screen.width - (40 * guiScale), Screen.height - (40 * guiScale)));
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GameManager.GetNewGUISkin();
        if (GUILayout.Button("Compose")) {
            // Clears the draft and curMessage so that Back and a completed send lead back to the
            // inbox.
            strSubject = string.Empty;
            strContent = string.Empty;
            strAddress = string.Empty;
            curMessage = -1;
            CurrentState = State.Compose;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GameManager.GetGUISkin();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Message Inbox");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        // The list is drawn as four side-by-side vertical columns (checkbox, From, Subject, Date),
        // and every row uses the same 22-unit scaled height so the rows line up across the
        // columns.
        if (messageList.Count == 0) {
            GUILayout.Label("You have no messages to display.");
        } else {
            GUILayout.BeginVertical();
            checkAll = GUILayout.Toggle(checkAll, string.Empty, GUILayout.Height(22 * guiScale));
            for (int i = 0; i < messageList.Count; i++) {
                checkList[i] = GUILayout.Toggle(checkList[i], string.Empty, GUILayout.Height(22 * guiScale));
            }
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();

            GUILayout.BeginVertical();
            GUILayout.Label("From", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < messageList.Count; i++) {
                string[] values = messageList[i];
                GUILayout.Label(values[0], "labelCenter", GUILayout.Height(22 * guiScale));
            }
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();

            GUILayout.BeginVertical();
            GUILayout.Label("Subject", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < messageList.Count; i++) {
                string[] values = messageList[i];
                if (GUILayout.Button(values[1], "glow", GUILayout.Height(22 * guiScale))) {
                    CurrentState = State.ReadContent;
                    scrollPosition.y = 0;
                    // Caches the record's fields before the read request runs, so the read screen
                    // can render at once from local data.
                    serverResponse = string.Join(";;;", messageList[i]);
                    CoroutineManager.Start(ReadMessage(i));
                }
            }
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();

            GUILayout.BeginVertical();
            GUILayout.Label("Date", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < messageList.Count; i++) {
                string[] values = messageList[i];
                string dateTime = values[3];
                // Unread records (flag starting with "0") have their date tinted, and the colour
                // is reset right after so later rows draw normally.
                if (values[5].StartsWith("0")) {
                    GUI.color = new Color(143f / 255f, 195f / 255f, 1f);
                }
                GUILayout.Label(dateTime, "labelCenter", GUILayout.Height(22 * guiScale));
                if (values[5].StartsWith("0")) {
                    GUI.color = Color.white;
                }
            }
            GUILayout.EndVertical();
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndScrollView();

        GUILayout.FlexibleSpace();

        // The Delete button only appears when there is at least one message.
        if (messageList.Count > 0) {
            GameManager.GetNewGUISkin();
            GUILayout.BeginHorizontal();

            GUILayout.FlexibleSpace();

            if (GUILayout.Button("Delete")) {
                CoroutineManager.Start(Delete());
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();

        GUILayout.FlexibleSpace();

        GUILayout.EndArea();
    }

    IEnumerator Delete() {

        // Walks from the end so that removing a later index does not shift the earlier indices
        // still waiting to be checked; the coroutine yields between deletions.
        for (int i = messageList.Count - 1; i >= 0; i--) {
            if (checkList[i]) {
                CoroutineManager.Start(DeleteMessage(i));
                yield return 1f;
            }
        }
        yield return null;
    }

    void GuiReadContent() {
        GameManager.GetNewGUISkin();
        GUILayout.BeginArea(new Rect(20 * guiScale, 20 * guiScale, Screen.width - (40 * guiScale), Screen.height - (40 * guiScale)));
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();

        // Uses StringSplitOptions.None so empty fields keep their positions and indices 0–3 still
        // map to sender, subject, content and date.
        string[] values = serverResponse.Split(new[] {";;;",}, StringSplitOptions.None);
        string content = "From: " + values[0] + "\nDate: " + values[3] + "\n\n" + values[2];

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(content, "TextArea");
        GUILayout.EndScrollView();

        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        // Prefills the subject with "Re: " and the original sender as the address; curMessage is
        // left set so Compose's Back returns here.
        if (GUILayout.Button("Reply")) {
            strSubject = "Re: " + values[1];
            strAddress = values[0];
            strContent = string.Empty;
            CurrentState = State.Compose;
        }
        if (GUILayout.Button("Delete")) {
            CoroutineManager.Start(DeleteMessage(curMessage));
            CurrentState = State.ViewInbox;
        }
        if (GUILayout.Button("Back")) {
            CurrentState = State.ViewInbox;
        }
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.EndVertical();

        GUILayout.EndArea();
    }

    IEnumerator GetMessages() {

        string formData = "action=GetMessages\n";

        // Loading indicator value is raised for the duration of the request and zeroed once the
        // response arrives.
        HeaderMenu.loadingCountdown = 999f;

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("message.php", formData, true, result);

        HeaderMenu.loadingCountdown = 0f;
        HeaderMenu.Instance.HideHeader();

        string message = result.response;

        // Both lists are replaced before parsing, so a KO or NULL response leaves an empty inbox
        // and the lists stay the same length.
        messageList = new List<string[]>();
        checkList = new List<bool>();

        Debug.Log(message);
        if (message.StartsWith("KO")) {

        } else {
            if (!message.ToUpper().StartsWith("NULL")) {
                // Example: "s;;;subj;;;body;;;date;;;7;;;0###" yields one record with six fields;
                // chunks without ";;;" are ignored.
                string[] arr = message.Split(new[] {"###",}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in arr) {
                    if (str.IndexOf(";;;") > -1) {
                        messageList.Add(str.Split(new[] {";;;",}, StringSplitOptions.None));
                        checkList.Add(false);
                    }
                }

            }
        }
    }

    IEnumerator DeleteMessage(int index) {
        string[] arr = messageList[index];

        // The body is newline-separated key=value lines; field 4 identifies the message on the
        // server.
        string formData = "id=" + arr[4] + "\n";
        formData += "action=Delete\n";

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("message.php", formData, true, result);

        string message = result.response;

        // Only on an OK reply are the local entries removed, from both lists together, and the
        // inbox is then re-fetched in full.
        if (message.ToUpper().StartsWith("OK")) {
            messageList.RemoveAt(index);
            checkList.RemoveAt(index);
            CoroutineManager.Start(GetMessages());
        }
    }

    IEnumerator ReadMessage(int index) {
        // Records this as the open message before the request, so Delete and Back in the read view
        // act on it.
        curMessage = index;
        string[] arr = messageList[index];

        string formData = "id=" + arr[4] + "\n";
        formData += "action=Read\n";

        // Marks the message read locally before the server answers so the inbox drops the unread
        // tint immediately; the previous state is kept for rollback.
        bool wasUnread = arr[5].StartsWith("0");
        messageList[index][5] = "1";

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("message.php", formData, false, result);

        // Counters change only when an unread message becomes read, so re-opening a read message
        // leaves them alone.
        if (!wasUnread) {
            yield break;
        }
        if (result.response == null || result.response.StartsWith("KO")) {
            // arr is the same array stored in messageList, so this restores the unread flag shown
            // in the inbox.
            arr[5] = "0";
            yield break;
        }

        // Example: with one unread message left, the count drops to 0 and the unread notice flag
        // is cleared.
        GameManager.unreadMessages--;
        if (GameManager.unreadMessages == 0) {
            GameManager.showedUnreadMessages = false;
        }

    }

    void OnOK() {
        CurrentState = State.ViewInbox;
    }
}

class Room {
    /// <summary>
    /// Keyed by Identity; registering the same identity again replaces the earlier participant.
    /// </summary>
    private Dictionary<string, Participant> participants = new Dictionary<string, Participant>();

    public Room() {}

    public virtual void Register(Participant participant) {
        if (!participants.ContainsKey(participant.Identity))
            participants.Add(participant.Identity, participant);
        else participants[participant.Identity] = participant;

        // Sets the back-reference that Participant.Send relies on; a participant must be
        // registered before it can send.
        participant.Room = this;
    }

    /// <summary>
    /// Looks up both parties by identity, substitutes "No subject" for an empty subject, and hands
    /// delivery to the recipient's Receive.
    /// </summary>
    public virtual void Send(string from, string to, string strSubject, string message) {
        Participant f = participants[from];
        Participant t = participants[to];

        if (t != null) {
            if (strSubject == string.Empty) {
                strSubject = "No subject";
            }
            t.Receive(f, strSubject, message);
        }
    }
}

class Participant {
    private Room room;
    public string identity;

    public Participant(string identity) {
        this.identity = identity;
    }

    public string Identity {
        get { return identity; }
    }

    public Room Room {
        get { return room; }
        set { room = value; }
    }

    public void Send(string to, string strSubject, string message) {
        room.Send(this.identity, to, strSubject, message);
    }

    /// <summary>
    /// Delivery here means posting the message to the server on behalf of this recipient.
    /// </summary>
    public virtual void Receive(Participant from, string strSubject, string message) {
        CoroutineManager.Start(Request(from.Identity, strSubject, message));
    }

    /// <summary>
    /// Strips CR and LF so a value cannot break the newline-delimited key=value form body; null or
    /// empty input is returned unchanged.
    /// </summary>
    private static string SingleLine(string value) {
        if (string.IsNullOrEmpty(value)) {
            return value;
        }
        return value.Replace("\r", string.Empty).Replace("\n", string.Empty);
    }

    IEnumerator Request(string fromStr, string strSubject, string message) {

        // The sender is the posting participant and the owner is this participant, the recipient.
        string formData = "sender=" + SingleLine(fromStr) + "\n";
        formData += "owner=" + SingleLine(identity) + "\n";
        formData += "subject=" + SingleLine(strSubject) + "\n";
        // The content is URL-escaped rather than flattened, so line breaks in the message body are
        // kept.
        formData += "content=" + WWW.EscapeURL(message) + "\n";
        formData += "action=SendMessage\n";

        UnityEngine.Debug.Log(formData);

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("message.php", formData, true, result);

        string response = result.response;
        Debug.Log(response);
        // A response starting with "OK" shows a confirmation and returns to the read view if a
        // message was open, otherwise to the inbox; any other text that does not start with "KO"
        // is shown to the user as it came.
        if (response.StartsWith("KO")) {
        } else if (response.StartsWith("OK")) {
            HeaderMenu.ShowMessageOK("Your message has been sent to " + identity + ".");
            if (Message.Instance.curMessage == -1) {
                Message.CurrentState = Message.State.ViewInbox;
            } else {
                Message.CurrentState = Message.State.ReadContent;
            }
        } else {
            HeaderMenu.ShowMessageOK(response);
        }
    }
}
