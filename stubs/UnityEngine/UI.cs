// A plain stand-in for Unity's UI: a text and a button whose click calls its listeners.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}

public class Button : Behaviour
{
    public ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void RemoveAllListeners() => listeners = null;

        public void Invoke() => listeners?.Invoke();
    }
}
