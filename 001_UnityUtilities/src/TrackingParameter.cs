/*
 * Builds a query string of tracking pairs: three fixed pairs (package, server and user identifier)
 * followed by any extra TrackingParameter values, all joined with '&'.
 */
using System.Collections.Generic;

public class TrackingParameter
{
    public TrackingParameter(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; set; }

    public string Value { get; set; }

    public override string ToString()
    {
        // Both parts are percent-escaped and null becomes empty, so ("a b", "x&y") gives
        // "a%20b=x%26y" and ("a", null) gives "a=".
        return string.Format(
            "{0}={1}",
            this.Name == null ? string.Empty : System.Uri.EscapeDataString(this.Name),
            this.Value == null ? string.Empty : System.Uri.EscapeDataString(this.Value));
    }

    public static string Build(List<TrackingParameter> parameters = null)
    {
        // The three fixed pairs always take slots 0 to 2, so a null or empty list yields just
        // those three.
        string[] result = new string[parameters == null ?
            3 : parameters.Count + 3];
        result[0] = new TrackingParameter("PackageId", "com.example.games.video.poker.trainer").ToString();
        result[1] = new TrackingParameter("ServerId", "1").ToString();
        result[2] = new TrackingParameter("UserId", UserModel.Instance.DataID).ToString();
        if (parameters != null)
        {
            for (int i = 0; i < parameters.Count; i++)
            {
                result[i + 3] = parameters[i].ToString();
            }
        }
        return string.Join("&", result);
    }
}
