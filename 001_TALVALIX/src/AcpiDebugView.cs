/*
 * Renders ACPI debug requests as coloured, timestamped lines in a read-only code editor.
 * TrimOutput fetches the state entry for the last index it saw, passes each of its requests to
 * AppendRequest, stores the new LastIndex, and trims old lines once the log passes 15000 lines.
 * AppendRequest writes each request as "time | Title(arguments)   .  .  .   OK/ERROR", choosing
 * the arguments by operation and decoding length-prefixed strings where a request packs several
 * values into one field. Every write goes through add_text_to_result, and the editor's read-only
 * flag is lifted only while text is being changed.
 */
using System;
using System.Linq;
using System.Drawing;

using DORBEZO;

using AcpiDebugRequest = DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiDebuggerState.AcpiDebugRequest;
using AcpiDebugOperation = DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiDebuggerState.AcpiDebugOperation;

namespace TALVALIX
{
    public class AcpiDebugView
    {
        /// <summary>
        /// Output control, set read-only by the constructor; only the methods that change text
        /// unlock it, and they lock it again afterwards.
        /// </summary>
        private CodeEditor ndtm_nhc_scintilla_debug;
        /// <summary>
        /// Index passed to GetStateEntry on the next TrimOutput call, replaced by that entry's
        /// LastIndex afterwards; -1 is the starting value, restored by Reset.
        /// </summary>
        private Int32 ndtm_last_select = -1;

        /// <summary>
        /// Takes over the given editor and locks it against typing straight away, so the view stays
        /// read-only between updates.
        /// </summary>
        public AcpiDebugView(CodeEditor scintilla_debug_control)
        {
            ndtm_nhc_scintilla_debug = scintilla_debug_control;
            ndtm_nhc_scintilla_debug.IsReadOnly = true;
        }

        /// <summary>
        /// Empties the log and rewinds the index to -1, so the next TrimOutput asks for the state
        /// entry from the starting point again.
        /// </summary>
        public void Reset()
        {
            Clear();
            ndtm_last_select = -1;
        }

        /// <summary>
        /// Despite the name, this both appends new output and trims old output; it is the method
        /// that pulls pending requests from the session state into the view.
        /// </summary>
        public void TrimOutput()
        {
            Int32 count, i;
            DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiDebuggerState debug_state;

            // The editor must be writable while AppendRequest and RemoveText change its text; it
            // is locked again at the end.
            ndtm_nhc_scintilla_debug.IsReadOnly = false;

            // The entry is looked up by the index saved from the previous call, so each call
            // should only bring in requests recorded since then.
            debug_state = Backend.Connection.Accessors.ConfigStore.SessionState.StateFlags.GetStateEntry(ndtm_last_select);

            if (debug_state.Requests != null)
            {
                // An entry whose Requests array is null adds nothing, but its LastIndex is still
                // stored below.
                for (i = 0; i < debug_state.Requests.Length; i++)
                    AppendRequest(debug_state.Requests[i]);
            }

            // Saving LastIndex is what keeps the next call from appending the same requests a
            // second time.
            ndtm_last_select = debug_state.LastIndex;

            // clean output
            if (ndtm_nhc_scintilla_debug.Lines.Count > 15000)
            {
                count = ndtm_nhc_scintilla_debug.Lines[10000].EndPosition;

                ndtm_nhc_scintilla_debug.RemoveText(0, count);
            }

            ndtm_nhc_scintilla_debug.IsReadOnly = true;
        }

        public void Clear()
        {
            ndtm_nhc_scintilla_debug.IsReadOnly = false;
            ((System.Windows.Forms.Control)ndtm_nhc_scintilla_debug).Text = "";
            ndtm_nhc_scintilla_debug.IsReadOnly = true;
        }

        /// <summary>
        /// Writes one request as a single log line: set_output_time_title opens it, the
        /// add_argument_* helpers fill the parentheses, and add_boolean or
        /// add_request_output_string closes the parenthesis and ends the line with CRLF. A case
        /// that skipped the closing call would leave the next request on the same line. Read-type
        /// operations show Value with a "ref" prefix, and write-type operations show it as a plain
        /// number.
        /// </summary>
        public void AppendRequest(AcpiDebugRequest nhc_debuginfo)
        {
            Int32 arg_length, element_index;
            String arg_head, arg_tail;
            String target_path, target_elementname, element_path;
            byte field_flags;
            String access_type, lock_rule, update_rule;

            // A null request is ignored without writing anything.
            if (nhc_debuginfo == null)
                return;

            switch (nhc_debuginfo.Operation)
            {
                case AcpiDebugOperation.DNRR_NAME_READ:
                    set_output_time_title("ACPI.NAME.Read");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_ref(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_NAME_WRITE:
                    set_output_time_title("ACPI.NAME.Write");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_PACKAGE_READ:
                    set_output_time_title("ACPI.PACKAGE.Read");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_string(nhc_debuginfo.Text, ",");
                    add_argument_ref(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_PACKAGE_WRITE:
                    set_output_time_title("ACPI.PACKAGE.Write");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_string(nhc_debuginfo.Text, ",");
                    add_argument_numerical(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_BUFFER_READ:
                    set_output_time_title("ACPI.BUFFER.Read");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_ref(nhc_debuginfo.Argument);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_BUFFER_WRITE:
                    set_output_time_title("ACPI.BUFFER.Write");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_numerical(nhc_debuginfo.Argument);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_CALL:
                    set_output_time_title("ACPI.METHOD.Call");
                    // A lone argument gets no separator, so the closing parenthesis follows the
                    // quotes directly.
                    add_argument_string(nhc_debuginfo.Path);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_GET:
                    set_output_time_title("ACPI.METHOD.GetValue");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_ref(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_SET:
                    set_output_time_title("ACPI.METHOD.SetValue");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_SETWITHRETURN:
                    set_output_time_title("ACPI.METHOD.SetValueWithReturn");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_ref(nhc_debuginfo.Argument);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                // Text packs two strings: its first four characters are parsed by TryParseHex into
                // the length of the head, the head follows, and the rest is the tail. For example
                // "0003abcXYZ" gives length 3, head "abc" and tail "XYZ", shown around Value.
                case AcpiDebugOperation.DNRR_METHOD_COMPLEXARGUMENT:
                    arg_length = 0;
                    CipherTables.NumberParser.TryParseHex(nhc_debuginfo.Text.Substring(0, 4), ref arg_length);

                    arg_head = nhc_debuginfo.Text.Substring(4, arg_length);
                    // The tail length is whatever remains after the four-character prefix and the
                    // head; it is empty when the head fills the rest of Text.
                    arg_tail = nhc_debuginfo.Text.Substring(4 + arg_length, nhc_debuginfo.Text.Length - (4 + arg_length));

                    set_output_time_title("ACPI.METHOD.ComplexArgument");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_string(arg_head, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_string(arg_tail, ",");
                    add_argument_numerical(nhc_debuginfo.Argument);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_READDATA:
                    set_output_time_title("ACPI.METHOD.ReadData");
                    // Here the result closes the line before the data, so the byte block appears
                    // on its own lines under the request; a null Text adds no block.
                    add_argument_string(nhc_debuginfo.Path);
                    add_boolean(nhc_debuginfo.Result);

                    if (nhc_debuginfo.Text != null)
                        add_byte_array_buffer(nhc_debuginfo.Text);
                    break;

                case AcpiDebugOperation.DNRR_METHOD_WRITEDATA:
                    set_output_time_title("ACPI.METHOD.WriteData");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_numerical(nhc_debuginfo.Argument, ",");
                    add_argument_string(nhc_debuginfo.Text);

                    // Known negative error codes replace OK/ERROR with a translated message; any
                    // other code, including -2, which is not listed, falls back to Result.
                    switch (nhc_debuginfo.ErrorCode)
                    {
                        case -1: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_METHOD_NAME_NOT_FOUND")); break;
                        case -3: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_INDEX_TOO_LARGE")); break;
                        case -4: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_DATA_LENGTH_TOO_LARGE")); break;
                        case -5: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_INDEX_PLUS_DATA_LENGTH_TOO_LARGE")); break;
                        case -6: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_DATA_ARRAY_TOO_SMALL")); break;
                        default: add_boolean(nhc_debuginfo.Result); break;
                    }
                    break;

                case AcpiDebugOperation.DNRR_FIELD_READ:
                    set_output_time_title("ACPI.FIELD.Read");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_ref(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_FIELD_WRITE:
                    set_output_time_title("ACPI.FIELD.Write");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_FIELD_READ_BY_OFFSET:
                    field_flags = 0;
                    access_type = null;
                    lock_rule = null;
                    update_rule = null;
                    // Text carries the field flags and an options byte that is split into access
                    // type, lock rule and update rule, shown as extra arguments after Argument.
                    add_bytefield_option_from_number(ref field_flags, ref access_type, ref lock_rule, ref update_rule, nhc_debuginfo.Text);

                    set_output_time_title("ACPI.FIELD.ReadByOffset");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_ref(nhc_debuginfo.Value, ",");
                    add_argument_numerical(nhc_debuginfo.Argument, ",");
                    // The byte flags value widens to Int32 for the numerical overload.
                    add_argument_numerical(field_flags, ",");
                    add_argument_string(access_type, ",");
                    add_argument_string(lock_rule, ",");
                    add_argument_string(update_rule);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_FIELD_WRITE_BY_OFFSET:
                    field_flags = 0;
                    access_type = null;
                    lock_rule = null;
                    update_rule = null;
                    add_bytefield_option_from_number(ref field_flags, ref access_type, ref lock_rule, ref update_rule, nhc_debuginfo.Text);

                    set_output_time_title("ACPI.FIELD.WriteByOffset");
                    add_argument_string(nhc_debuginfo.Path, ",");
                    add_argument_numerical(nhc_debuginfo.Value, ",");
                    add_argument_numerical(nhc_debuginfo.Argument, ",");
                    add_argument_numerical(field_flags, ",");
                    add_argument_string(access_type, ",");
                    add_argument_string(lock_rule, ",");
                    add_argument_string(update_rule);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_ELEMENT_READ:
                    target_path = null;
                    target_elementname = null;
                    element_index = 0;
                    element_path = null;
                    // Path and Text are length-prefixed; set_object_path splits them into object
                    // path, element name, index and element path, putting the string "null" in any
                    // part that is missing.
                    set_object_path(nhc_debuginfo.Path, nhc_debuginfo.Text, ref target_path, ref target_elementname, ref element_index, ref element_path);

                    // Argument picks the element kind: 0 name, 1 buffer (adds the index), 2
                    // package (adds the element path). Any other value writes no title, so only
                    // the result part appears for that request.
                    switch (nhc_debuginfo.Argument)
                    {
                        case 0:
                            set_output_time_title("ACPI.NAME.Read");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_ref(nhc_debuginfo.Value);
                            break;
                        case 1:
                            set_output_time_title("ACPI.BUFFER.Read");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_numerical(element_index, ",");
                            add_argument_ref(nhc_debuginfo.Value);
                            break;
                        case 2:
                            set_output_time_title("ACPI.PACKAGE.Read");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_string(element_path, ",");
                            add_argument_ref(nhc_debuginfo.Value);
                            break;
                    }

                    // The same error mapping as for writes, without -3; an unlisted code prints
                    // Result as usual.
                    switch (nhc_debuginfo.ErrorCode)
                    {
                        case -1: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_METHOD_NAME_NOT_FOUND")); break;
                        case -2: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_ELEMENT_NAME_NOT_FOUND")); break;
                        case -4: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_BUFFER_INDEX_TOO_LARGE")); break;
                        case -5: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_PACKAGE_PATH_INVALID")); break;
                        default: add_boolean(nhc_debuginfo.Result); break;
                    }
                    break;

                case AcpiDebugOperation.DNRR_ELEMENT_WRITE:
                    target_path = null;
                    target_elementname = null;
                    element_index = 0;
                    element_path = null;
                    set_object_path(nhc_debuginfo.Path, nhc_debuginfo.Text, ref target_path, ref target_elementname, ref element_index, ref element_path);

                    switch (nhc_debuginfo.Argument)
                    {
                        case 0:
                            set_output_time_title("ACPI.NAME.Write");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_numerical(nhc_debuginfo.Value);
                            break;
                        case 1:
                            set_output_time_title("ACPI.BUFFER.Write");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_numerical(element_index, ",");
                            add_argument_numerical(nhc_debuginfo.Value);
                            break;
                        case 2:
                            set_output_time_title("ACPI.PACKAGE.Write");
                            add_argument_string(target_path, ",");
                            add_argument_string(target_elementname, ",");
                            add_argument_string(element_path, ",");
                            add_argument_numerical(nhc_debuginfo.Value);
                            break;
                    }

                    switch (nhc_debuginfo.ErrorCode)
                    {
                        case -1: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_METHOD_NAME_NOT_FOUND")); break;
                        case -2: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_ELEMENT_NAME_NOT_FOUND")); break;
                        case -3: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_WRITE_VALUE_TOO_LARGE")); break;
                        case -4: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_BUFFER_INDEX_TOO_LARGE")); break;
                        case -5: add_request_output_string(Translation.Translate("ERROR_ACPIDEBUG_PACKAGE_PATH_INVALID")); break;
                        default: add_boolean(nhc_debuginfo.Result); break;
                    }
                    break;

                case AcpiDebugOperation.DNRR_INIT:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".init"));
                    // These lifecycle calls take no arguments, so two spaces sit inside the
                    // parentheses before the result.
                    add_time_space();
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_CLOSE:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".close"));
                    add_time_space();
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_ON_WRITE:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".nhc_on_write"));
                    add_time_space();
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_REFRESH:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".refresh"));
                    add_time_space();
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_HIGHSPEEDREFRESH:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".highspeed_refresh"));
                    add_time_space();
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_SET_BRIGHTNESS:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".set_brightness"));
                    add_argument_numerical(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;

                case AcpiDebugOperation.DNRR_GET_BRIGHTNESS:
                    set_output_time_title(String.Concat(nhc_debuginfo.Path, ".get_brightness"));
                    add_argument_ref(nhc_debuginfo.Value);
                    add_boolean(nhc_debuginfo.Result);
                    break;
            }
        }

        /// <summary>
        /// Starts a log line with the local long-time string in gray, the title in green and an
        /// opening parenthesis that the closing helper matches.
        /// </summary>
        private void set_output_time_title(String title)
        {
            add_text_to_result(DateTime.Now.ToLongTimeString() + " | ", Color.Gray);
            add_text_to_result(title, Color.MediumSeaGreen);
            add_text_to_result("(", Color.Black);
        }

        private void add_time_space()
        {
            add_text_to_result("  ", Color.Black);
        }

        /// <summary>
        /// Shorthand for the last argument in a list: no separator is written.
        /// </summary>
        private void add_argument_string(String argument)
        {
            add_argument_string(argument, null);
        }

        private void add_argument_string(String argument, String separator)
        {
            // Arguments are quoted; a null argument concatenates as an empty string, giving "".
            add_text_to_result("\"" + argument + "\"", Color.DarkGray);

            if (separator == null)
                return;

            // The separator is always followed by one space, so "," renders as ", ".
            add_text_to_result(separator + " ", Color.Black);
        }

        private void add_argument_numerical(Int32 value)
        {
            add_argument_numerical(value, null);
        }

        /// <summary>
        /// Writes the decimal form of the value in orange, with an optional separator as in
        /// add_argument_string.
        /// </summary>
        private void add_argument_numerical(Int32 value, String separator)
        {
            String value_text;

            value_text = value.ToString();

            add_text_to_result(value_text, Color.Orange);

            if (separator == null)
                return;

            add_text_to_result(separator + " ", Color.Black);
        }

        private void add_argument_ref(Int32 value)
        {
            add_argument_ref(value, null);
        }

        private void add_argument_ref(Int32 value, String separator)
        {
            String value_text;

            // Marks the value as an output argument with a blue "ref " before the orange number.
            add_text_to_result("ref ", Color.DodgerBlue);

            value_text = value.ToString();

            add_text_to_result(value_text, Color.Orange);

            if (separator == null)
                return;

            add_text_to_result(separator + " ", Color.Black);
        }

        /// <summary>
        /// Closes the argument list and ends the line: OK in blue when result is true, otherwise
        /// ERROR in bold red, then CRLF.
        /// </summary>
        private void add_boolean(Boolean result)
        {
            add_text_to_result(")   .  .  .   ", Color.Black);

            if (result)
                add_text_to_result(Translation.Translate("TEXT_OK_UPPER"), Color.Blue);
            else
                add_text_to_result(Translation.Translate("TEXT_ERROR_UPPER"), Color.Red, FontStyle.Bold);

            add_text_to_result("\r\n", Color.Black);
        }

        /// <summary>
        /// Closes the line like add_boolean, but shows the translated error text after the ERROR
        /// prefix instead of OK/ERROR.
        /// </summary>
        private void add_request_output_string(String message)
        {
            String error_prefix;

            add_text_to_result(")   .  .  .   ", Color.Black);

            error_prefix = Translation.Translate("TEXT_ERROR_UPPER") + " -> ";

            add_text_to_result(error_prefix + message, Color.Red, FontStyle.Bold);
            add_text_to_result("\r\n", Color.Black);
        }

        private void add_byte_array_buffer(String buffer_text)
        {
            String output;

            // buffer_text is inserted verbatim between the opening line and the closing brace, so
            // it carries its own line layout.
            output = "byte[] ReadData = {\r\n" + buffer_text + "}\r\n";

            add_text_to_result(output, Color.DarkGray);
        }

        /// <summary>
        /// Decodes field_data: the first two characters are parsed into field_flags, the next two
        /// into an options byte. The options byte holds the access type in bits 0-3, the lock flag
        /// in bit 4 and the update rule in bits 5-6. For example an options byte of 0x35 (binary
        /// 00110101) gives access 5 "BufferAcc", lock 1 "Lock" and update 1 "WriteAsOnes".
        /// </summary>
        private void add_bytefield_option_from_number(ref byte field_flags, ref String access_type, ref String lock_rule, ref String update_rule, String field_data)
        {
            byte field_options, access_value, lock_value, update_value;

            // field_data must hold at least four characters for the two Substring calls.
            field_flags = 0;
            CipherTables.NumberParser.TryParseHex(field_data.Substring(0, 2), ref field_flags);
            field_options = 0;
            CipherTables.NumberParser.TryParseHex(field_data.Substring(2, 2), ref field_options);
            access_value = (byte)(field_options & 15);

            switch (access_value)
            {
                case 0: access_type = "AnyAcc"; break;
                case 2: access_type = "WordAcc"; break;
                case 3: access_type = "DWordAcc"; break;
                case 4: access_type = "QWordAcc"; break;
                case 5: access_type = "BufferAcc"; break;
                // Access value 1 and every value from 6 to 15 fall back to "ByteAcc".
                default: access_type = "ByteAcc"; break;
            }

            // Shift binds tighter than &, so this reads bit 4 alone.
            lock_value = (byte)(field_options >> 4 & 1);
            if (lock_value != 0)
                lock_rule = "Lock";
            else
                lock_rule = "NoLock";

            // Two bits give 0 to 3; 0 and 3 both become "Preserve".
            update_value = (byte)(field_options >> 5 & 3);
            switch (update_value)
            {
                case 1: update_rule = "WriteAsOnes"; break;
                case 2: update_rule = "WriteAsZeros"; break;
                default: update_rule = "Preserve"; break;
            }
        }

        /// <summary>
        /// Splits the packed path and data strings of an element request. attached_path is four
        /// length characters, the object path, four more length characters, then the element name.
        /// For example "0002AB0003XYZ" gives path "AB" and name "XYZ". attached_data is four index
        /// characters followed by an optional element path, so "0005xyz" gives index 5 and element
        /// path "xyz".
        /// </summary>
        private void set_object_path(String attached_path, String attached_data, ref String target_path, ref String target_elementname, ref Int32 target_index, ref String element_path)
        {
            Int32 path_length, name_length;

            // Strings shorter than eight characters cannot hold both length fields, so both names
            // are left unset.
            if (attached_path != null && attached_path.Length >= 8)
            {
                path_length = 0;
                CipherTables.NumberParser.TryParseHex(attached_path.Substring(0, 4), ref path_length);

                // A zero path length skips the path, and the name's length prefix is then read
                // right after the first prefix.
                if (path_length > 0)
                    target_path = attached_path.Substring(4, path_length);

                name_length = 0;
                // The second length prefix starts right after the path, at path_length + 4, and
                // the name starts four characters later; both encoded lengths must fit inside the
                // string.
                CipherTables.NumberParser.TryParseHex(attached_path.Substring(path_length + 4, 4), ref name_length);

                if (name_length > 0)
                    target_elementname = attached_path.Substring(path_length + 8, name_length);
            }

            // With fewer than four characters the index keeps the caller's value, which
            // AppendRequest sets to 0.
            if (attached_data != null && attached_data.Length >= 4)
            {
                target_index = 0;
                CipherTables.NumberParser.TryParseHex(attached_data.Substring(0, 4), ref target_index);

                if (attached_data.Length > 4)
                    element_path = attached_data.Substring(4, attached_data.Length - 4);
            }

            // Missing parts are shown as the literal text null rather than an empty string, so a
            // missing part is visible in the log.
            if (target_path == null)
                target_path = "null";

            if (target_elementname == null)
                target_elementname = "null";

            if (element_path == null)
                element_path = "null";
        }

        /// <summary>
        /// Overload for text that needs a font style, used for the bold error output; the other
        /// overload uses the editor's default style.
        /// </summary>
        private void add_text_to_result(String text, Color text_color, FontStyle text_style)
        {
            ndtm_nhc_scintilla_debug.AppendStyledText(text, text_color, text_style);
        }

        private void add_text_to_result(String text, Color text_color)
        {
            ndtm_nhc_scintilla_debug.AppendStyledText(text, text_color);
        }
    }
}
