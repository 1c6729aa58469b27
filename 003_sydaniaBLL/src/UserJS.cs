/*
 * Returns a fixed client-side script for a registration form as one string. The script holds brace
 * placeholders such as {AjaxID}, {EmailID} and {ListCityID} that this method leaves as they are,
 * so the caller must substitute real element IDs and a server proxy name before emitting it. It
 * calls $, trimString, browseType and checkDate, none of which it defines. Field checks and the
 * final submit check share state through an element with id errorMessage: setMessage writes the
 * latest result code there and check reads it back.
 */
namespace sydania.BLL
{
    /// <summary>
    /// 用户Js
    /// </summary>
    public class UserJS
    {
        /// <summary>
        /// 注册验证
        /// </summary>
        /// <returns>验证js</returns>
        public static string getRegisterJS()
        {
            // Submission runs through checkAll: the agreement box must be ticked, then email,
            // nickname, password and confirmation are checked in that order, each followed by
            // check on the shared code, stopping at the first failure. Passwords pass at 6 to 17
            // characters inclusive; a 5-character password makes checkPassword set '-5', check
            // alerts, focuses and selects the box, and checkAll returns false. Email and nickname
            // codes come from server calls through {AjaxID}, where '1' means usable. Then come a
            // date built from year text plus month and day values, a required province and city,
            // and region and zone when the other box has text.
            string jsString = @"
    <script language='javascript' type='text/javascript'>
    var conClassStyleName = 'regInput';
    var messageClassStyleName='regInput2';
    function chkValidate()
    {
        
       if(!$('{cbItem}').checked)
       {
            alert('请先同意我们的协议');
            return false;
       }
       return true;
    }

    function setFocus(messageID,con,message)
    {
        $(messageID).innerHTML=message;
        con.className=conClassStyleName;
        $(messageID).className=messageClassStyleName;
    }

    function checkEmail(obj,messageID)
    {
        obj.className='box3';
        $(messageID).className='';
        obj.value = trimString(obj.value);
        var ret = {AjaxID}.checkEmail(obj.value).value;
        setMessage(ret,messageID);
        if(ret == '1')
            $(messageID).innerHTML = '*您的邮箱地址可以使用*';
    }

    function checkNickName(obj,messageID)
    {
        obj.className='box3';
        $(messageID).className='';
        var ret={AjaxID}.checkNickName(obj.value).value;
        setMessage(ret,messageID);
        if(ret == '1')
            $(messageID).innerHTML = '*您的昵称可用*';
    }

    function checkPassword(obj,messageID)
    {
        obj.className='box3';
        $(messageID).className='';
        if(obj.value.length < 6 || obj.value.length > 17)
            setMessage('-5',messageID);
        else
        {
            $(messageID).innerHTML='*您的密码可用*';
            setMessage('1',messageID);
        }
    }

    function checkConfirmPassword(obj,passID,messageID)
    {
        obj.className='box3';
        $(messageID).className='';
        if(obj.value.length < 6 || obj.value.length > 17)
            setMessage('-7',messageID);
        else if(obj.value==$(passID).value)
        {
            setMessage('1');
            $(messageID).innerHTML='*您的确认密码可用*';
        }
        else
            setMessage('-6',messageID);
    }

    function removeList(listID,firstItem,action)
    {
        $(listID).innerHTML = '';
        if(browseType()=='ie')
            $(listID).options.add(new Option(firstItem,''));
        else
        {
            var opnObj = document.createElement('option');
            opnObj.id = 'op01';
            opnObj.value = '';
            opnObj.innerHTML = firstItem;
            $(listID).appendChild(opnObj);
        }
        switch(action)
        {
            case '1':
                removeList('{ListRegionID}','地区','2');
                break;
            case '2':
                removeList('{ListZoneID}','片区','3');
                break;
            case '3':
                removeList('{ListAreaID}','楼宇','4');
                break;
            default:
                break;
        }
    }

    function setList(obj,listID,action)
    {
        var firstItem = '';
        switch(action)
        {
            case '1':
                firstItem='城市';
                break;
            case '2':
                firstItem='地区';
                break;
            case '3':
                firstItem='片区';
                break;
            case '4':
                firstItem='楼宇';
                break;
            default:
                break;
        }
        
        var cc=obj.options[obj.selectedIndex].value;
        removeList(listID,firstItem,action);
        if(cc==null || cc=='')
        { 
            return;
        }
        var dt={AjaxID}.setList(cc,action).value;
        if(dt != null && typeof(dt) == 'object')
        {
            $(listID).innerHTML = '';
            if(browseType()=='ie')
               $(listID).options.add(new Option(firstItem,'0'));
            else
            {
               var opnObj = document.createElement('option');
               opnObj.id = 'op01';
               opnObj.value = '0';
               opnObj.innerHTML = firstItem;
               $(listID).appendChild(opnObj);
            }
            for(var i=0; i<dt.Rows.length; i++)
            {
                var city=dt.Rows[i].name;
　              var id=dt.Rows[i].id;
　              if(browseType()=='ie')
                    $(listID).options.add(new Option(city,id));
                else
                {
                    var node=document.createElement('option');
                    node.id = 'op01';
                    node.value = id;
                    node.innerHTML = city;
                    $(listID).appendChild(node);
                }
            }
            if(dt.Rows.length > 0) $(listID).options[1].selected=true;
            if(dt.Rows.length > 0) switch(action)
            {
                case '1':
                    setList($(listID),'{ListRegionID}','2');
                    break;
                case '2':
                    setList($(listID),'{ListZoneID}','3');
                    break;
                case '3':
                    setList($(listID),'{ListAreaID}','4');
                    break;
                default:
                    break;
            }
        }
        setSelectValue();
    }

    function setSelectValue()
    {
        $('{hfSelectHidden}').value=$('{ListCityID}').options[$('{ListCityID}').selectedIndex].value;
        $('{RegionHidden}').value =$('{ListRegionID}').options[$('{ListRegionID}').selectedIndex].value;
        $('{ZoneHidden}').value =$('{ListZoneID}').options[$('{ListZoneID}').selectedIndex].value;
        $('{AreaHidden}').value =$('{ListAreaID}').options[$('{ListAreaID}').selectedIndex].value;
    }

    function setMessage(ret,messageID)
    {
        var obj = $(messageID);
        switch(ret)
        {
            case '-14':
                obj.innerHTML='*电子邮箱地址格式不正确*';
                break;
            case '-15':
                obj.innerHTML='*电子邮箱地址长度不符*';
                break;
            case '-16':
                obj.innerHTML='*电子邮箱地址已存在*';
                break;
            case '-3' :
                obj.innerHTML='*昵称不符合注册标准*';
                break;
            case '-4' :
                obj.innerHTML='*昵称长度不符合标准，4-16位字符*';
                break;
            case '-5':
                obj.innerHTML='*密码不符合标准,长度为6到17位*';
                break;
            case '-6':
                obj.innerHTML = '*您的确认密码与密码不符*';
                break;
            case '-7':
                obj.innerHTML = '*确认密码不符合标准,长度为6到17位*';
                break;
            case '-11':
                obj.innerHTML = '*该昵称已存在，请换一个昵称*';
                break;
        }
        $('errorMessage').value = ret;
    }

    function checkAll()
    {
        if(!chkValidate())
            return false;
        checkEmail($('{EmailID}'),'{EmailMessageID}');
        if(!check('{EmailID}'))
            return false;
        checkNickName($('{UserNameID}'),'{UserNameMessageID}');
        if(!check('{UserNameID}'))
            return false;
        checkPassword($('{PasswordID}'),'{PasswordMessageID}');
        if(!check('{PasswordID}'))
            return false;
        checkConfirmPassword($('{ConfirmPasswordID}'),'{PasswordID}','{ConfirmPasswordMessageID}');
        if(!check('{ConfirmPasswordID}'))
            return false;
       
        var year=$('{ListYearID}');
        var month=$('{ListMonthID}');
        var day=$('{ListDayID}');
        var mydir=year.options[year.selectedIndex].text+'-'+month.options[month.selectedIndex].value+'-'+
            day.options[day.selectedIndex].value;
        if(!checkDate(mydir))
        {
            alert('无效的日期');
            return false;
        }
        
        if($('{ListProvinceID}').value=='' || 
            $('{ListCityID}').value=='')
        {
            alert('*请正确选择您所在的地区*');
            $('{ListProvinceID}').focus();
            return false;
        }

        if($('{OtherTextBox}').value!='')
        {
            if($('{RegionHidden}').value=='' || $('{ZoneHidden}').value=='')
            {
                alert('请选择地区和片区');
                return false;
            }
        }
        return true;
    }

    function check(boxname)
    {
        switch($('errorMessage').value)
        {
            case '-10':
                alert('*电子邮件格式不正确*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-11':
                alert('*相同的登陆名已存在*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-3':
                alert('*昵称不符合注册标准*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-4':
                alert('*昵称长度不符合标准，4-16位字符*');
                $(boxname).focus();
                return false;
                break;
            case '-5':
                alert('*密码不符合标准,长度为6到17位*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-6':
                alert('*您的确认密码与密码不符*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-7':
                alert('*确认密码不符合标准,长度为6到17位*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-8':
                alert('*用户名不符合标准,长度为4到16位*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-12':
                alert('*真实姓名不能包含非法字符*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-13':
                alert('*真实姓名不符合标准,长度为2到20位*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-14':
                alert('*电子邮箱地址格式不正确*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-15':
                alert('*电子邮箱地址长度不符*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
            case '-16':
                alert('*电子邮箱地址已存在*');
                $(boxname).focus();
                $(boxname).select();
                return false;
                break;
        }
        return true;
    }
    </script>
";
            // The list helpers form a cascade of province, city, region, zone and area: setList
            // clears the target with removeList, which also empties every deeper list, fetches
            // rows for the chosen value through {AjaxID}.setList, adds a placeholder option with
            // value '0' and one option per row, selects the first real option and recurses one
            // level down. A blank choice leaves the target holding only a placeholder with value
            // ''. Finally setSelectValue copies the selected values of the city, region, zone and
            // area lists into their hidden fields.
            return jsString;
        }
    }
}
